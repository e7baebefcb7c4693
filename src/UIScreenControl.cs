using UnityEngine;

/// <summary>
/// A screen that UIControl opens and closes: UIControl sets it active before Activate, and
/// DeActivate hides it.
/// </summary>
public class UIScreenControl : MonoBehaviour
{
    public virtual void Activate()
    {
    }

    public void DeActivate()
    {
        gameObject.SetActive(false);
    }
}
