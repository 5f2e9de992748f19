/*
 * Picks a level of detail for a traffic car each frame from its distance to Player.carPosition.
 * lodInfo entries are checked in order, and the first whose distance exceeds the current distance
 * wins, so they act as increasing thresholds. A change of level shows that entry's renderer, hides
 * the previous one, and switches physics, lastLod and wheel renderers on SmartAICar2_3. Beyond
 * every threshold, all renderers are hidden and physics is off. Start hides everything, so the
 * first Update shows the matching level.
 */
using System;
using UnityEngine;

public class TrafficLod : MonoBehaviour
{
	private void Awake()
	{
		this.blobShadowControler = this.shadowGO.GetComponent<BlobShadowController>();
		this.projector = this.shadowGO.GetComponent<Projector>();
		this.smartCar = base.GetComponent<SmartAICar2_3>();
		// Entry 0's renderer is replaced with the car's own render from SmartAICar2_3, whatever
		// was assigned in the inspector.
		this.lodInfo[0].renderer = this.smartCar.render;
	}

	private void Start()
	{
		this.rWheelLength = this.rendererWheel.Length;
		this.lenLod = this.lodInfo.Length;
		for (int i = 0; i < this.lenLod; i++)
		{
			// oldRendererIndex ends as the last entry found enabled, and stays 0 if none is.
			if (this.lodInfo[i].renderer.enabled)
			{
				this.oldRendererIndex = i;
				this.lodInfo[i].renderer.enabled = false;
			}
		}
		for (int j = 0; j < this.rWheelLength; j++)
		{
			this.rendererWheel[j].enabled = false;
		}
		for (int k = 0; k < this.lodWheelRenderer.Length; k++)
		{
			this.lodWheelRenderer[k].enabled = false;
		}
	}

	private void Update()
	{
		// The shadow follows enablePhysics as it stands before the LOD code below changes it, so
		// it catches up one frame later.
		if (!this.smartCar.enablePhysics)
		{
			this.projector.enabled = false;
			this.blobShadowControler.enabled = false;
		}
		else
		{
			this.projector.enabled = true;
			this.blobShadowControler.enabled = true;
		}
		for (int i = 0; i < this.lenLod; i++)
		{
			this.toPlayer = base.transform.position - Player.carPosition;
			this.distanceToPlayer = Mathf.Sqrt(this.toPlayer.sqrMagnitude);
			// Example with distances 50, 150 and 400: at 100 units entry 1 is chosen, and at 500
			// no entry matches.
			if (this.distanceToPlayer < (float)this.lodInfo[i].distance)
			{
				// Work happens only when the level changes; staying in the same level just breaks
				// out of the loop.
				if (!this.lodInfo[i].renderer.enabled)
				{
					// Only the nearest level runs physics and shows the full wheels. The last
					// level also sets lastLod, and the middle levels clear it.
					if (i == 0)
					{
						this.smartCar.enablePhysics = true;
						for (int j = 0; j < this.rWheelLength; j++)
						{
							this.rendererWheel[j].enabled = true;
						}
					}
					else if (i == this.lodInfo.Length - 1)
					{
						this.smartCar.lastLod = true;
						this.smartCar.enablePhysics = false;
						for (int k = 0; k < this.rWheelLength; k++)
						{
							this.rendererWheel[k].enabled = false;
						}
					}
					else
					{
						this.smartCar.lastLod = false;
						this.smartCar.enablePhysics = false;
						for (int l = 0; l < this.rWheelLength; l++)
						{
							this.rendererWheel[l].enabled = false;
						}
					}
					// The simpler LOD wheels follow the chosen entry's lodWheel flag.
					bool lodWheel = this.lodInfo[i].lodWheel;
					for (int m = 0; m < this.lodWheelRenderer.Length; m++)
					{
						this.lodWheelRenderer[m].enabled = lodWheel;
					}
					this.lodInfo[this.oldRendererIndex].renderer.enabled = false;
					this.lodInfo[i].renderer.enabled = true;
					this.oldRendererIndex = i;
				}
				break;
			}
			// Reached only when no entry matched. It hides the shown level and all wheels and
			// stops physics, but keeps oldRendererIndex, so the next match hides that entry again.
			if (i == this.lenLod - 1)
			{
				if (this.lodInfo[this.oldRendererIndex].renderer.enabled)
				{
					this.lodInfo[this.oldRendererIndex].renderer.enabled = false;
				}
				this.smartCar.enablePhysics = false;
				for (int n = 0; n < this.lodWheelRenderer.Length; n++)
				{
					this.lodWheelRenderer[n].enabled = false;
				}
				for (int j = 0; j < this.rWheelLength; j++)
				{
					this.rendererWheel[j].enabled = false;
				}
			}
		}
	}

	public GameObject shadowGO;

	private Projector projector;

	private BlobShadowController blobShadowControler;

	public MeshRenderer[] lodWheelRenderer;

	public MeshRenderer[] rendererWheel;

	private int rWheelLength;

	public TrafficLod.LodInfo[] lodInfo;

	private int lenLod;

	private SmartAICar2_3 smartCar;

	private Vector3 toPlayer;

	private int oldRendererIndex;

	private float distanceToPlayer;

	[Serializable]
	public class LodInfo
	{
		public MeshRenderer renderer;

		/// <summary>
		/// Threshold in world units, compared with the car-to-player distance.
		/// </summary>
		public int distance;

		public bool lodWheel;
	}
}
