using UnityEngine;
using System;

/// <summary>
/// Coin requirement; valueToFinish is the currency amount.
/// </summary>
[Serializable]
public class CurrencyReq : Requirement
{
    public CurrencyReq() { }

    public CurrencyReq(int currency, string m_car_id) { }

    public override bool CheckIfConditionIsFinished(int value) { return false; }
}
