/*
 * Static float helpers for moving values toward targets, loose comparison, random integers and
 * rounding to a step, built on UnityEngine's Mathf and Random.
 */
using System;
using UnityEngine;

[Serializable]
public class Maths
{
    [NonSerialized]
    public static float EPSILON = 0.00001f;
    [NonSerialized]
    public static float PI_ON_180 = (float)Math.PI / 180f;
    [NonSerialized]
    public static float TWO_PI = (float)Math.PI * 2f;
    [NonSerialized]
    public static float BigNumber = 16777214;
    
    public static float InterpolateNumber(float fActualValue, float fTargetValue, float fSpeed, float fDeltaTime)
    {
        // Moves at constant speed without passing the target: 0 toward 10 at speed 4 over 0.5 s
        // gives 2.
        if (fTargetValue > fActualValue)
        {
            fActualValue = Mathf.Min(fActualValue+fSpeed*fDeltaTime, fTargetValue);
            return fActualValue;
        }
        if (fTargetValue < fActualValue)
        {
            fActualValue = Mathf.Max(fActualValue-fSpeed*fDeltaTime, fTargetValue);
            return fActualValue;
        }

        return fTargetValue;
    }

    public static float DeltaInterpolateTo(float fActualValue, float fTargetValue, float fDeltaTime, float fInterpSpeed)
    {
	    // Zero time returns the value unchanged and also keeps the division by fDeltaTime below
	    // from running.
	    if (fDeltaTime == 0f)
	    {
            return fActualValue;
	    }

	    if (Mathf.Abs(fTargetValue - fActualValue) < 0.0001f)
	    {
		    return fTargetValue;
	    }

	    // If a non zero value, apply interpolation as 
	    // F = F + (Dest-F) * Speed
	    var fDistance			= fTargetValue - fActualValue;
	    var fDeltaMove			= fInterpSpeed * fDistance;

	    var fNewDeltaSqr		= (fDeltaMove * fDeltaTime) * (fDeltaMove * fDeltaTime);
	    var fDistSqr			= fDistance * fDistance;
	    // If the step would pass the target, it is set to land exactly: 0 toward 10 at speed 20
	    // over 0.1 s wants 20 and lands on 10; at speed 2 it moves to 2.
	    if (fNewDeltaSqr > fDistSqr)
	    {
		    fDeltaMove = fDistance / fDeltaTime;
	    }

	    if (Mathf.Abs(fDeltaMove * fDeltaTime) <= 0.0001f)
	    {
		    return fTargetValue;
	    }

        fActualValue += fDeltaMove * fDeltaTime;

        return fActualValue;
    }
    
    public static bool Approximately(float a, float b)
    {
        // Tolerance 0.1, far coarser than EPSILON.
        return Mathf.Abs(a - b) < 0.1;
    }
    
    public static int RandomInt(int iRange)
    {
        return Mathf.FloorToInt(UnityEngine.Random.value * iRange);
    }
    
    public static float Clamp(float fNumber, float fMin, float fMax)
    {
        return Mathf.Clamp(fNumber, fMin, fMax);
    }
    
    public static float Round(float fNumber, float fRoundPrecision)
    {
        // 3.1 at precision 0.25: times 4 is 12.4, rounds to 12, divided by 4 gives 3.0.
        float fInvPrecision = 1.0f/fRoundPrecision;
        return Mathf.RoundToInt(fNumber * fInvPrecision) / fInvPrecision; 
    }
}
