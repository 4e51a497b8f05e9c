using System;
using UnityEngine;

public class SoureManager : MonoBehaviour
{
    public static SoureManager soure;
    private int soureValue = 0;
    public event Action<int> onSoureChange;

    private void Awake()
    {
        soure = this;
    }
    /// <summary>
    /// Every change raises onSoureChange with the new total, not the amount added.
    /// </summary>
    public void AddSoure(int value)
    {
        soureValue += value;
        onSoureChange?.Invoke(soureValue);
    }

    public int GetSoure()
    {
        return soureValue;
    }


}
