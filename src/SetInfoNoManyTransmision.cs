/// <summary>
/// Fills the transmission not-enough-points panel, as the buy panel is filled, for the element
/// index set by ActivateMenuNoManyTransmision before it is shown.
/// </summary>
public class SetInfoNoManyTransmision : SetInfoTransmision
{
}
