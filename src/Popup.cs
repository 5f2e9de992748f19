/// <summary>
/// Draws a label showing the chosen entry and, once clicked, a one-column selection grid under it.
/// The caller keeps showList and listEntry between frames, and a true return marks the mouse
/// release that ends the pick.
/// </summary>
public class Popup
{
	private static int popupListHash = "PopupList".GetHashCode();

	public static bool List(UnityEngine.Rect position, ref bool showList, ref int listEntry, string[] listContent)
	{
		int controlID = UnityEngine.GUIUtility.GetControlID(popupListHash, UnityEngine.FocusType.Passive);
		bool result = false;
		switch (UnityEngine.Event.current.GetTypeForControl(controlID))
		{
		case UnityEngine.EventType.MouseDown:
			if (position.Contains(UnityEngine.Event.current.mousePosition))
			{
				UnityEngine.GUIUtility.hotControl = controlID;
				showList = true;
			}
			break;
		case UnityEngine.EventType.MouseUp:
			if (showList)
			{
				result = true;
			}
			break;
		}
		UnityEngine.GUI.Label(position, listContent[listEntry]);
		if (showList)
		{
			// Each row gets the label height plus 20, so a 20-high label with three entries makes
			// a 120-high list.
			UnityEngine.Rect listRect = new UnityEngine.Rect(position.x, position.y, position.width, (position.height + 20f) * listContent.Length);
			UnityEngine.GUI.Box(listRect, string.Empty);
			listEntry = UnityEngine.GUI.SelectionGrid(listRect, listEntry, listContent, 1);
		}
		if (result)
		{
			showList = false;
		}
		return result;
	}
}
