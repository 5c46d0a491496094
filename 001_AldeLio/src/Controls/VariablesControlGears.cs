namespace AldeLio.Controls
{
    /// <summary>
    /// The variables of the control gears panel; each value is the item's index in
    /// comboBoxVariables. Only the first and last of the scene and group ranges are named.
    /// </summary>
    internal enum VariablesControlGears
    {
        DirectArcPowerControl = 0,
        MinLevel = 1,
        MaxLevel = 2,
        FadeRate = 3,
        FadeTime = 4,
        ExtendedFadeTime = 5,
        PowerOnLevel = 6,
        SystemFailureLevel = 7,
        Scene0 = 8,
        Scene15 = 23,
        Group0 = 24,
        Group15 = 39,
        RemoveToGroup0 = 40,
        RemoveToGroup15 = 55,
        SetDTR0 = 56,
        SetDTR1 = 57,
        SetDTR2 = 58,
        SetShortAddress = 59,
        SavePersistentVariables = 60,
        Reset = 61,
        ResetMemoryBank = 62,
        ColourTemperatureTc = 63,
        IdentifyDevice = 64
    }
}
