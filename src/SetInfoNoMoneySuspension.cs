/// <summary>
/// Fills the suspension not-enough-points panel, as the buy panel is filled, for the element index
/// set by ActivateMenuNoMoneySuspension before it is shown.
/// </summary>
public class SetInfoNoMoneySuspension : SetInfoSuspension
{
}
