/// <summary>
/// The scene to open after an advert: the game or the menu.
/// </summary>
public enum OpenSceens
{
    MENU,
    GAME
}
