/*
 * Smooths samples exponentially with weight a = exp(-h/tau). When h equals tau, each step moves
 * about 63% toward raw.
 */
using UnityEngine;

public class LowPassFilter
{
	public float filteredValue;
	float tau;
	int iteration = 0;

	public LowPassFilter(float tau)
	{
		this.tau = tau;
	}

	public float NextStep(float h, float raw)
	{
		// The first call, or the first after Reset, returns raw unchanged.
		if (iteration == 0) filteredValue = raw;
		else
		{
			var a = Mathf.Exp(-h / tau);
			filteredValue = a * filteredValue + (1 - a) * raw;
		}

		iteration++;
		return filteredValue;
	}

	public void Reset()
	{
		iteration = 0;
	}
}
