using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;


namespace W
{

	

	
	/// <summary>
	/// Cursor over the waypoints of a linked list of track modules: EnvironmentModuleNode is the
	/// current module and index the waypoint inside it for the current traficLane. Direction codes
	/// used throughout: 0 selects aaWayPoints, 1 selects aaWayPointsFront on intersection modules
	/// and aaWayPoints elsewhere, 2 selects aaWayPointsTurn.
	/// </summary>
	public class WayPointPointer
	{


		/// <summary>
		/// 0 means the Direct module list and 1 the Front list; ToFirstWP and ToLastWP read it to
		/// pick which list to restart from.
		/// </summary>
		public int idArray;  // arrayul unde ma aflu
		/// <summary>
		/// When true, ToNextWP, ToPrevWP and ToLastWP hand off to their opposite, clearing the flag
		/// for that call so the hand-off does not bounce back.
		/// </summary>
		public bool inverseDirection;

		public LinkedListNode<EnvironmentModuleSettings> EnvironmentModuleNode;
		public EnvironmentModuleSettings[]  EnvironmentModuleArray;

		public string array;
		public int index;
		public int traficLane;

		private Vector3[] ar;


		/// <summary>
		/// Indexed by (int)LEFT_RIGHT, so the left entry must stay first and the right entry
		/// second.
		/// </summary>
		private RaycastParams[] raycastParams = new RaycastParams[] {
		new RaycastParams(){offsFromTCCenter=+1.5f, angle= -120f}, //left

		new RaycastParams(){offsFromTCCenter=-1.5f, angle= -60f}//right

	};


	protected WayPointPointer(int traficLane)
	{
		this.traficLane = traficLane;
	}

		public virtual Vector3 WayPoint(int direction)
		{

	
		// Any bad lane, bad index or null node ends up here and returns Vector3.zero, which
		// callers cannot tell apart from a real point at the origin.
		try{

				if (direction == 0) {
					return EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 1 && EnvironmentModuleNode.Value.intersection) {
					return EnvironmentModuleNode.Value.aaWayPointsFront [traficLane] [index];
				} else if (direction == 1 && !EnvironmentModuleNode.Value.intersection) {
					return EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 2) {
					return EnvironmentModuleNode.Value.aaWayPointsTurn [traficLane] [index];
				}

				return Vector3.zero;

			}catch{return Vector3.zero;} 

		}

	/// <summary>
	/// Moves the cursor to the same module's node in the other list; if Find does not locate the
	/// module, EnvironmentModuleNode becomes null.
	/// </summary>
	public void  ChangeArray(int direction)
	{
		if (direction == 0) {
			EnvironmentModuleArray = (EnvironmentSettings.obj.EnvironmentDirect.ToArray ());

			this.EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentDirect.Find (this.EnvironmentModuleNode.Value);
			this.array = "Direct";
			this.idArray = 0;

		} else
		{
			EnvironmentModuleArray = (EnvironmentSettings.obj.EnvironmentFront.ToArray ());
			this.EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentFront.Find (this.EnvironmentModuleNode.Value);
			this.array = "Front";
			this.idArray = 1;
		}

	}

		public void SetArray()
		{
			// back and front triggers use the Direct list, every other trigger the Front list.
			// Only the array snapshot changes; the node does not move.
			if (TriggerAction.direction == TriggerType.triggerType.back || TriggerAction.direction == TriggerType.triggerType.front) {
				EnvironmentModuleArray = (EnvironmentSettings.obj.EnvironmentDirect.ToArray ());
			} else {
				EnvironmentModuleArray = (EnvironmentSettings.obj.EnvironmentFront.ToArray ());
			}
		}

	
		/// <summary>
		/// Like WayPoint but takes an index and leaves the cursor's own index untouched.
		/// </summary>
		public virtual Vector3 WayPointAtIndex(int index, int direction)
		{


		try{

				if (direction == 0) {
					return EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 1 && EnvironmentModuleNode.Value.intersection) {
					return EnvironmentModuleNode.Value.aaWayPointsFront [traficLane] [index];
				} else if (direction == 1 && !EnvironmentModuleNode.Value.intersection) {
					return EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 2) {
					return EnvironmentModuleNode.Value.aaWayPointsTurn [traficLane] [index];
				}
			
				return Vector3.zero;

			}catch{return Vector3.zero;}

		}

		/// <summary>
		/// Sets to first WP (the first Mediatrice of the navigation track).After moving should call ToNextWP.
		/// A WP is not counted until the next wp is reached. 
		/// A WP is at the end of the section and at the begining of the next section and are equals
		/// Check first, or last to find out if you are at the begining or the end of the navigation track. 
		/// </summary>
		/// <returns></returns>

		/// <summary>
		/// Sets the index to the first or last WP (according to the next WP direction)
		/// and return the first or last WP (according to the next WP direction)
		/// </summary>
		/// <returns>The WP.</returns>
		/// <param name="direction">Direction : 0 = ias, 1=stanga, 2= 2 viraj</param>
		public virtual Vector3 ToFirstWP(int direction)
		{
		// Does not check inverseDirection, so ToLastWP relies on calling this with the flag
		// cleared.
		if (idArray == 0) {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentDirect.First;
		} else {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentFront.First;
		}
		index = 0;

				if (direction == 0) {
					return this.EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
					return this.EnvironmentModuleNode.Value.aaWayPointsFront [traficLane] [index];
				} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
					return this.EnvironmentModuleNode.Value.aaWayPoints [traficLane] [index];
				} else if (direction == 2) {
					return this.EnvironmentModuleNode.Value.aaWayPointsTurn [traficLane] [index];
				} 

				return Vector3.zero;
		}

		/// <summary>
		/// Sets the index to the last WP and return the last WP according to Environment node (back ring)
		/// </summary>
		/// <returns>The WP.</returns>
		/// <param name="direction">Direction : 0=foward, 1=left, 2=right</param>
		public virtual Vector3 ToLastWP(int direction)
		{

		 /// aici se schimba directia parcurgerii trackului in functie de directie

		if (inverseDirection)
		{
			// Cleared around the call so a subclass override of ToFirstWP takes its non-inverted
			// branch, then put back.
			inverseDirection = false;
			try { return ToFirstWP(direction); }
			finally { inverseDirection = true; }
		}


		if (idArray == 0) {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentDirect.Last;
		} else {
			EnvironmentModuleNode = EnvironmentSettings.obj.EnvironmentFront.Last;
		}

		Vector3[] laneWayPoints;
		if (direction == 0) {
			laneWayPoints =EnvironmentModuleNode.Value.aaWayPoints[traficLane];
		} else if (direction == 1 && EnvironmentModuleNode.Value.intersection) {
			laneWayPoints = EnvironmentModuleNode.Value.aaWayPointsFront[traficLane];
		} else if (direction == 1 && !EnvironmentModuleNode.Value.intersection) {
			laneWayPoints = EnvironmentModuleNode.Value.aaWayPoints[traficLane];
		} else if (direction == 2) {
			laneWayPoints =EnvironmentModuleNode.Value.aaWayPointsTurn[traficLane];
		} else 
			return Vector3.zero;

				// Throws when the selected lane array is empty, since this method has no
				// try/catch.
				index = laneWayPoints.Count() - 1;

				return laneWayPoints[index];
		}



		/// <summary>
		/// Sets the index to the next WP (accordinated with the direction movement)
		/// Move the index to the next WP. According to the next WP direction.
		/// If are at the end of the track (last index or first WP) return Vector3.Zero
		/// </summary>
		/// <returns>The N WP.</returns>
		/// <param name="direction">Direction : 0=foward, 1=left, 2=right</param>
		public virtual Vector3 ToNextWP(int direction, bool forFind)
		{

		 /// aici se schimba directia parcurgerii trackului in functie de directie

		if (inverseDirection)
		{
			// Swaps to ToPrevWP with the flag cleared so that ToPrevWP does not call back here,
			// which would loop forever.
			inverseDirection = false;
			Vector3 result = ToPrevWP(direction, forFind);
			inverseDirection = true; 
			return result;
		}




		index++;

		int lengthArray;
		if (direction == 0) {
			lengthArray = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Length;
		} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
			lengthArray = this.EnvironmentModuleNode.Value.aaWayPointsFront[traficLane].Length;
		} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
			lengthArray = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Length;
		} else if (direction == 2) {
			lengthArray = this.EnvironmentModuleNode.Value.aaWayPointsTurn[traficLane].Length;
		}	else 
		{
			// An unknown direction gives length 0, so the cursor always tries to move to the next
			// module.
			lengthArray = 0;
			Debug.LogWarning("Cazul acesta nu trebuiea sa se indeplinesca");
		}

		// Past the end of this module's lane: step into the next module at index 0. A module's
		// last waypoint and the next module's first are the same point.
		if (index >= lengthArray )  
		{

					if(EnvironmentModuleNode.Next != null){
						// Outside a find, when the module type changes on the branch the vehicle
						// is not following, it stops there with zero. The index stays one past the
						// end.
						if (!forFind) { //Daca caut wp la viraje si sunt  pe checkpoint
							if(TriggerAction.directDirection)
							{
								if (direction == 1 && EnvironmentModuleNode.Value.typeDirection != EnvironmentModuleNode.Next.Value.typeDirection) {
											return Vector3.zero;
									}
							}
							else
							{
								if (direction == 0 && EnvironmentModuleNode.Value.typeDirection != EnvironmentModuleNode.Next.Value.typeDirection) {
											return Vector3.zero;
									}
							}
						}
						index = 0;
						EnvironmentModuleNode = EnvironmentModuleNode.Next;
					}else{
						// Reached the end of the list; index is left out of range, so a later
						// WayPoint call returns zero through its catch.
						return Vector3.zero;
					}
				}




		if (direction == 0) {
			return this.EnvironmentModuleNode.Value.aaWayPoints[traficLane][index];
		} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
			return this.EnvironmentModuleNode.Value.aaWayPointsFront[traficLane][index];
		} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
			return this.EnvironmentModuleNode.Value.aaWayPoints[traficLane][index];
		} else if (direction == 2) {
			return this.EnvironmentModuleNode.Value.aaWayPointsTurn[traficLane][index];
		} 

				return Vector3.zero;
		}


		/// <summary>
		/// The lane argument is used only for direction 2; the other directions read traficLane.
		/// </summary>
		public int GetLenghtArray(int direction, int lane)
		{
			int lengthArray;
			if (direction == 0) {
				lengthArray = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Length;
			} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
				lengthArray = this.EnvironmentModuleNode.Value.aaWayPointsFront[traficLane].Length;
			} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
				lengthArray = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Length;
			} else if (direction == 2) {
				lengthArray = this.EnvironmentModuleNode.Value.aaWayPointsTurn[lane].Length;
			} else 
			{
				lengthArray = 0;
			}

			return lengthArray;
		}

		/// <summary>
		/// Also writes the index field, which is how ToPrevWP lands on the last waypoint of a
		/// module.
		/// </summary>
		public int GetIndexToPrevWP(int direction)
		{
			if (direction == 0) {
				index = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Count() -1;
			} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
				index = this.EnvironmentModuleNode.Value.aaWayPointsFront[traficLane].Count() -1;
			} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
				index = this.EnvironmentModuleNode.Value.aaWayPoints[traficLane].Count()-1;
			} else if (direction == 2) {
				index = this.EnvironmentModuleNode.Value.aaWayPointsTurn[traficLane].Count()-1;
			} 

			return index;
		}



		/// <summary>
		/// Sets the index to the prev WP (accordinated with the direction movement)
		/// if Move the index to the prev WP. According to the next WP direction.
		/// If are at the end of the track (last index or first WP) return Vector3.Zero
		/// </summary>
		/// <returns>The N WP.</returns>
		/// <param name="direction">Direction : 0 = ias, 1=stanga, 2= 2 viraj</param>
		public virtual Vector3 ToPrevWP(int direction, bool forFind)
		{
		try{

		if (inverseDirection)
		{
			inverseDirection = false;
			try { return ToNextWP(direction, forFind); }
			finally { inverseDirection = true; }
		}


		// Stepping back below 0 goes to the last waypoint of the previous module, whose length
		// depends on direction.
		index--;

		if (index < 0) {

					if(EnvironmentModuleNode.Previous!=null){
						if (!forFind){ //Daca caut wp la viraje si sunt  pe checkpoint
							if( TriggerAction.directDirection)
							{
								if (direction == 1 && EnvironmentModuleNode.Value.typeDirection != EnvironmentModuleNode.Previous.Value.typeDirection) {
										return Vector3.zero;
									}
							}
							else
							{
								if (direction == 0 && EnvironmentModuleNode.Value.typeDirection != EnvironmentModuleNode.Previous.Value.typeDirection) {
											return Vector3.zero;
									}
							}
						}
				
						EnvironmentModuleNode = EnvironmentModuleNode.Previous;
						index = GetIndexToPrevWP(direction);
					}else{
						// At the start of the list, the index wraps to the last waypoint of the
						// current module while zero is returned.
						index = GetIndexToPrevWP(direction);
						return Vector3.zero;
				}
				}


			if (direction == 0) {
				return this.EnvironmentModuleNode.Value.aaWayPoints[traficLane][index];
			} else if (direction == 1 && this.EnvironmentModuleNode.Value.intersection) {
				return this.EnvironmentModuleNode.Value.aaWayPointsFront[traficLane][index];
			} else if (direction == 1 && !this.EnvironmentModuleNode.Value.intersection) {
				return this.EnvironmentModuleNode.Value.aaWayPoints[traficLane][index];
			} else if (direction == 2) {
				return this.EnvironmentModuleNode.Value.aaWayPointsTurn[traficLane][index];
			} 

				return Vector3.zero;

			}catch{return Vector3.zero;}



		}

		/// <summary>
		/// Returns a (relatice) vector containing offsets of the front, back, left and right raycasts
		/// (used to position the car up or down slopes and over diversity of ground levels
		/// </summary>
		/// <returns>The raycast parameters.</returns>
		/// <param name="direction">Direction.</param>
		public virtual RaycastParams GetRaycastParams (LEFT_RIGHT direction)
	{

		return raycastParams[(int)direction];


	}


		/// <summary>
		/// Copies only lane, node and index; inverseDirection, idArray and the array fields go back
		/// to their defaults in the copy.
		/// </summary>
		public WayPointPointer Clone()
		{
		if (this.GetType() == typeof(WayPointPtr_NextWPDToEnvFirst )) {
				return new WayPointPtr_NextWPDToEnvFirst (this);
			} else {
				
				return new WayPointPtr_NextWPDToEnvLast (this);
			}


		}

	/// <summary>
	/// Returns the index of the adjacent lane (left or right) and return -1 if not possible
	/// </summary>
	/// <param name="direction">Direction.</param>
	public virtual int AdjacentLane (LEFT_RIGHT direction)
	{
		// On this side, lanes to the left have the higher number. Example: lane 1 with
		// leftLastLine 2 and rightLastLine 0 gives 2 going left and 0 going right.
		int candidate = (direction == LEFT_RIGHT.LEFT) ? (traficLane +1) : (traficLane-1);
		// Uses the NextWPDToEnvLast limits even when called on any other subclass that does not
		// override it.
		if (WayPointPtr_NextWPDToEnvLast.leftLastLine >= candidate  && candidate >= WayPointPtr_NextWPDToEnvLast.rightLastLine) {
			return candidate; 
		} else
			return -1;

	}
		/// <summary>
		/// True if it have a posibility to move the car in the traffic lane left or right
		/// </summary>
		/// <param name="direction">Direction.</param>
		public virtual bool CanAdjacentLane (LEFT_RIGHT direction)
		{
			int actual = this.traficLane;
			int candidate = (direction == LEFT_RIGHT.LEFT) ? (actual +1) : (actual-1);
			if (WayPointPtr_NextWPDToEnvLast.leftLastLine >= candidate  && candidate >= WayPointPtr_NextWPDToEnvLast.rightLastLine) {
				return true; 
			} else
				return false;
				

		}

	}
}
