/*
 * Picks a colour-grading lookup texture by scrolling an NGUI list: whichever UITexture lies
 * nearest the panel's centre line becomes the selected index, which is saved in ObscuredPrefs and
 * applied to the ChromaticaStudio on the active camera. Awake restores the saved index by shifting
 * the panel one cell per index. A drag start sets the static scrollStart flag so LateUpdate
 * re-checks the centre every frame, and UICenterOnChild's onFinished forces a final check and
 * clears the flag. While dragging, a changed index is applied only after it has differed on more
 * than maxFrame checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChromaticaScrollController : MonoBehaviour {

	//Для определения центрального текстуры
	public static bool scrollStart = false;
	public bool constrainOnDrag;
	[HideInInspector]
	public UITexture[] uiTextures;
	private UIPanel panelScrollView;
	
	//смешение центра
	private Vector3[] corners;
	private Vector3 pos = new Vector3(0, 0, 0);
	
	private int length;
	public UIScrollView scrollView;
	public UICenterOnChild centeronChild;
	public UIPanel panel;
	public UIGrid grid;
	public GameObject panelGO;
	
	private int size;
	
	
	private ChromaticaStudio chromatica;
	
	public Camera menuSceneCamera;//камера в менюшке
	
	[HideInInspector]
	public int idChromatica = -1;//Текущая Chromatica
	private int idChromaticaOld = -1;//Chromatica в прошлый раз
	
	
	[HideInInspector]
	public int frame;
	public int maxFrame = 4;
	
	void Awake()
	{
		
		//Для определения центрального текстуры
		uiTextures = GetComponentsInChildren<UITexture>(true);
		GetComponent<UIScrollView>().constrainOnDrag = constrainOnDrag;
		scrollStart = false;
		panelScrollView = GetComponent<UIPanel>();
		
		//присваиваем методы из событий
		centeronChild.onFinished += OnFinish;
		scrollView.onDragStarted += OnDragStartScroll;
		
		//размер одной ячейки
		size = (int) grid.cellHeight;
		
		//Разворачиваем на текущую позицию Chromatica
		idChromatica = ObscuredPrefs.GetInt("ChromaticaIndex");
		Vector3 panelPosition = panelGO.transform.localPosition;
		// Example: with cellHeight 100 and saved index 3, the panel moves to y 300 and the clip
		// offset to -300, so the content scrolls by three cells.
		if(idChromatica == -1)
			panelPosition.y = 0;
		else
			panelPosition.y = size * idChromatica;
		
		//Присваиваем новые значения
		panelGO.transform.localPosition = panelPosition;
		// The clip offset moves opposite to the panel transform, as NGUI scroll views do, so the
		// clipped window stays in place while the content under it moves.
		panel.clipOffset = new Vector2(panel.clipOffset.x, -panelPosition.y);
	}
	
	public void OnDragStartScroll(){
		//Для определения центрального текстуры
		scrollStart = true;
	}
	
	public void OnFinish(){
		
		// The settled item is applied at once, however few frames the drag took.
		frame = maxFrame;
		DetermineCentralElement();
		
		scrollStart = false;
	}
	
	public void DetermineCentralElement()
	{
		// worldCorners run bottom-left, top-left, top-right, bottom-right. Vertical lists use the
		// middle of the left edge and horizontal lists the middle of the top edge, keeping only
		// the coordinate along the scroll axis.
		corners = panelScrollView.worldCorners;
		if(scrollView.movement == UIScrollView.Movement.Vertical)
		{
			pos  = ((corners[0] + corners[1]) * 0.5f);
			pos.x = 0;
			pos.z = 0;
		}
		else
		{
			pos  = ((corners[1] + corners[2]) * 0.5f);
			pos.y = 0;
			pos.z = 0;
		}
		
		float minDistance = float.MaxValue;
		
		// If uiTextures is empty the loop never runs and index 0 is chosen; the strict less-than
		// keeps the first of equally near items.
		int id = 0;
		length = uiTextures.Length;
		for(int i = 0;i < length;i++)
		{
			
			// Рассчитаем дистанцию
			Vector3 point = uiTextures[i].transform.position;
			if(scrollView.movement == UIScrollView.Movement.Vertical)
			{
				point.z = 0;
				point.x = 0;
			}
			else
			{
				point.z = 0;
				point.y = 0;
			}
			
			float distance = Vector3.Distance(pos, point);
			
			//Если дистанция минимальная становимся на данный id
			if(distance < minDistance)
			{
				id = i;
				minDistance = distance;
			}
		}
		
		//Устанавливаем id Chromatica
		idChromatica = id;
		// frame counts only checks whose result differs from the applied index, and it is not
		// reset when they agree. With maxFrame 4, the fifth differing check applies the index; the
		// very first check (idChromaticaOld -1) applies at once.
		if(idChromatica != idChromaticaOld)
		{
			frame ++;
			if(frame > maxFrame || idChromaticaOld < 0)
			{
				idChromaticaOld = idChromatica;
				frame = 0;
				SetChromatica();
			}
		}
	}
	
	public void SetChromatica(){

		if(SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
		{
			// Outside the menu scene the component is taken from the current camera, or else from
			// the sub-camera of that camera's CarCameraFrontScript.
			chromatica = changeCamera.curCamera.gameObject.GetComponent<ChromaticaStudio>();
			if(chromatica==null)
			{
				CarCameraFrontScript carCamFrontScript = changeCamera.curCamera.gameObject.GetComponent<CarCameraFrontScript>();
				chromatica = carCamFrontScript.SubCamera.GetComponent<ChromaticaStudio>();
			}
			
			
			// Index 0 means no lookup texture; index n uses ChromaticaData texture n-1, so the
			// list holds one more item than that array.
			if(idChromatica == 0)
				chromatica.LookupTexture = null;
			else
				chromatica.LookupTexture = ChromaticaData.obj.texture[idChromatica - 1];
		}
		else{
			chromatica = menuSceneCamera.GetComponent<ChromaticaStudio>();
			
			if(idChromatica == 0)
				chromatica.LookupTexture = null;
			else
				chromatica.LookupTexture = ChromaticaData.obj.texture[idChromatica - 1];
		}
		
		ObscuredPrefs.SetInt("ChromaticaIndex",idChromatica);
		
		if(SceneManager.GetActiveScene().buildIndex != InfoScenes.obj.menuScene)
		{
			chromatica = changeCamera.curCamera.gameObject.GetComponent<ChromaticaStudio>();
			if(chromatica == null)
			{
				CarCameraFrontScript carCamFrontScript = changeCamera.curCamera.gameObject.GetComponent<CarCameraFrontScript>();
				chromatica = carCamFrontScript.SubCamera.GetComponent<ChromaticaStudio>();
			}
			
			// Disabling and re-enabling makes Unity run the component's OnDisable and OnEnable
			// again after its LookupTexture changed.
			chromatica.enabled = false;
			chromatica.enabled = true;
		}
		else{
			
			chromatica.enabled = false;
			chromatica.enabled = true;
		}
	}
	
	/// <summary>
	/// Re-checks the centre only while a drag is in progress.
	/// </summary>
	void LateUpdate()
	{
		if(scrollStart == true)
		{
			DetermineCentralElement();
		}
	}
}
