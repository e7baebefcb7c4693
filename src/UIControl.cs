/*
 * Switches the game's UI panels on and off. Awake caches each panel's controller component. Each
 * ON method enables the panel's GameObject and then calls its controller's Activate. Each OFF
 * method calls only DeActivate, leaving the GameObject's active state to that controller.
 */
using UnityEngine;

public class UIControl : MonoBehaviour
{
    public GameObject MainMenuUI;
    MMUIControl MMControl;
    public GameObject PlayUI;
    PlayUIControl PUI;
    public GameObject GameOverUI;
    GGUIControl GGUI;
    public GameObject StyleUI;
    StyleUIControl StyUI;
    public GameObject CreditUI;
    CreditUIControl CredUI;
    public GameObject Tutorial;
    TutorUIControl TutorUI;

    /// <summary>
    /// All six panel fields must be assigned and carry their controller components, or Awake or the
    /// later ON and OFF calls throw.
    /// </summary>
    private void Awake()
    {
        MMControl = MainMenuUI.GetComponent<MMUIControl>();
        PUI = PlayUI.GetComponent<PlayUIControl>();
        GGUI = GameOverUI.GetComponent<GGUIControl>();
        StyUI = StyleUI.GetComponent<StyleUIControl>();
        CredUI = CreditUI.GetComponent<CreditUIControl>();
        TutorUI = Tutorial.GetComponent<TutorUIControl>();
    }
    public void MMUION()
    {
        // Enabling first means the controller's Activate always runs on an active GameObject.
        MainMenuUI.SetActive(true);
        MMControl.Activate();
    }

    public void MMUIOFF()
    {
        MMControl.DeActivate();
    }

    public void PlayUION()
    {
        PlayUI.SetActive(true);
        PUI.Activate();
    }

    public void PlayUIOFF()
    {
        PUI.DeActivate();
    }

    public void GameOverUION()
    {
        GameOverUI.SetActive(true);
        GGUI.Activate();
    }

    public void GameOverUIOFF()
    {
        GGUI.DeActivate();
    }

    public void CreditUION()
    {
        CreditUI.SetActive(true);
        CredUI.Activate();
    }

    public void CreditUIOFF()
    {
        CredUI.DeActivate();
    }

    public void StyleUION()
    {
        StyleUI.SetActive(true);
        StyUI.Activate();
    }

    public void StyleUIOFF()
    {
        StyUI.DeActivate();
    }

    public void TutorUION()
    {
        Tutorial.SetActive(true);
        TutorUI.Activate();
    }
    public void TutorUIOFF()
    {
        TutorUI.DeActivate();
    }
}
