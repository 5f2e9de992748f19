/*
 * Serializable purchase flags for engine, N20, suspension, transmission and brake upgrades, all
 * false by default.
 */
using System;
using UnityEngine;

[Serializable]
public class ElementsModeForBuy
{
    public bool canBuyAnyEngine;
    public bool canBuyAnyN20;
    public bool canBuyAnySuspension;
    public bool canBuyAnyTransmision;
    public bool canBuyAnyBrake;
}
