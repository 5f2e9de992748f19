using UnityEngine;

/// <summary>
/// Scene holder for the nitro popups; the static reference is set in Awake.
/// </summary>
public class ReferenceN2O : MonoBehaviour
{
	//ссылка на всплывающее окно информации N2O(смотреть окно кнопками,улучшить,зкрыть
	public GameObject menuPBuy;
	//ссылка на меню N2O
	public GameObject menuPN2O;
	public GameObject menuNoMany;
	public static ReferenceN2O obj;
	void Awake ()
	{
		obj = this;
	}
}
