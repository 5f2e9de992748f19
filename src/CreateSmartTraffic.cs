/*
 * Spawns AI traffic cars near the player along per-lane waypoint paths and keeps placing queued
 * cars every frame. Start builds one waypoint pointer per road lane, then FirstCreateTraffic fills
 * each lane once, either placing a car directly or queuing it in laneWithTraffic. Cars placed at
 * that point stay disabled until ActivateTraffic runs three frame ends later. Update retries every
 * queued entry by searching the lane's waypoints for a point within the car's range of the player
 * and clear of other cars, and CreateTC instantiates the car there. The instance field direction
 * is shared state: each search sets it, and the waypoint helpers and CreateTC read it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Cars waiting to be placed in one lane; Update retries each entry every frame until a search
/// places it.
/// </summary>
[System.Serializable]
public class TrafficInLane
{
    public List<TrafficStructure> trafficStructure = new List<TrafficStructure>();
}
/// <summary>
/// One pending car: the component whose GameObject is instantiated, whether the search starts at
/// the lane's first waypoint (ahead) or its last, and the index given to the new car.
/// </summary>
[System.Serializable]
public class TrafficStructure
{
    public SmartAICar2_3 trafficForCreate;
    public bool ahead;
    public int idTraffic;
}

public class CreateSmartTraffic : MonoBehaviour
{
	private int disablePoliceStatus;
	[HideInInspector]
	public float coefPolice;
	public int dificultyPolice;

	/// <summary>
	/// Static, so it outlives this instance. While true, spawn slots split into two alternating
	/// groups and each search draws its direction at random.
	/// </summary>
	public static bool isNearIntersection = false;
    /// <summary>
    /// Last random offset drawn in FirstCreateTraffic, used as the minimum distance from the first
    /// in-range waypoint.
    /// </summary>
    public float rnd;
    /// <summary>
    /// Set by each search before it moves a waypoint pointer; every waypoint helper and CreateTC
    /// read it, so it has to be set before they run.
    /// </summary>
    public int direction;
    
    /// <summary>
    /// Set in Awake; FindWaypointAtFirstForFirstTraffic requeues cars through it.
    /// </summary>
    public static CreateSmartTraffic obj;

    protected EnvironmentSettings enviroment; 

    [HideInInspector]
    public W.WayPointPointer[] lanesWayPoint;

    [HideInInspector]
    public TrafficInLane[] laneWithTraffic;

    [HideInInspector]
    public List<SmartAICar2_3> TCsWithEnvironmentDirection_toLast = new List<SmartAICar2_3>();

    [HideInInspector]
    public List<SmartAICar2_3> TCsWithEnvironmentDirection_toFirst = new List<SmartAICar2_3>();

    /// <summary>
    /// Points at one of the two direction lists for the search that is running.
    /// </summary>
    private List<SmartAICar2_3> TCsWithSameEnvDirection = new List<SmartAICar2_3>();

    [HideInInspector]
    public List<ScriptPolice> listActivePolice = new List<ScriptPolice>();

    [HideInInspector]
    public List<ScriptPolice> listPolice = new List<ScriptPolice>();

    /// <summary>
    /// Half-width of the band around spawnDistance that FirstCreateTraffic avoids, and the minimum
    /// player distance for first-traffic placement.
    /// </summary>
    private float checkDistanceFirst = 50f;

    void Awake ()
    {  
		obj = this;
		// The pref values are compared with PoliceSpawn.PoliceDificulty as ints. A value with no
		// matching case leaves coefPolice unchanged, so UnrealityHTC has a case only when
		// DisablePolice is 1.
		dificultyPolice = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("PoliceDificulty");
		
		disablePoliceStatus = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("DisablePolice");
		// DisablePolice equal to 1 selects the lower table; Normal then gives 0.8 instead of 1.0.
		if (disablePoliceStatus != 1)
		{
			switch (dificultyPolice)
			{
				case (int)PoliceSpawn.PoliceDificulty.Easy:
					coefPolice = 0.8f;
				break;
				
				case (int)PoliceSpawn.PoliceDificulty.Normal:
					coefPolice = 1.0f;
				break;
				
				case (int)PoliceSpawn.PoliceDificulty.Hard:
					coefPolice = 1.0f;
				break;
				
				case (int)PoliceSpawn.PoliceDificulty.Extreme:
					coefPolice = 1.2f;
				break;
			}
		}
		else
		{
			switch (dificultyPolice)
			{
				case (int)PoliceSpawn.PoliceDificulty.Easy:
					coefPolice = 0.01f;
				break;
				
				case (int)PoliceSpawn.PoliceDificulty.Normal:
					coefPolice = 0.8f;
				break;
				
				case (int)PoliceSpawn.PoliceDificulty.Hard:
					coefPolice = 1.0f;
				break;
					
				case (int)PoliceSpawn.PoliceDificulty.Extreme:
					coefPolice = 1.0f;
				break;
					
				case (int)PoliceSpawn.PoliceDificulty.UnrealityHTC:
					coefPolice = 1.2f;
				break;
			}
		}
    }

    void Start()
    {
        // The static flag is cleared only when no DistanceAtIntersection exists; otherwise it
        // keeps its current value.
        if (DistanceAtIntersection.obj == null)
        {
           isNearIntersection = false;
        }
        enviroment = EnvironmentSettings.obj;

        int lanesGLCount = enviroment.RoadLanes.Length;
        lanesWayPoint = new W.WayPointPointer[lanesGLCount];
        // A car changes lane only among the lanes going its way: these limits are their outermost lanes.
        W.WayPointPtr_NextWPDToEnvLast.leftLastLine = int.MinValue;
        W.WayPointPtr_NextWPDToEnvLast.rightLastLine = int.MaxValue;
        W.WayPointPtr_NextWPDToEnvFirst.leftLastLine = int.MaxValue;
        W.WayPointPtr_NextWPDToEnvFirst.rightLastLine = int.MinValue;
        // The lane limits are static on each pointer type, so they are reset above and rebuilt on
        // every Start. For the non-BACK type, leftLastLine ends at the highest lane number and
        // rightLastLine at the lowest; the BACK type gets the reverse. Example: lanes 0 and 1
        // forward with 2 and 3 BACK give 1 and 0, then 2 and 3.
        for (int i = 0; i < lanesGLCount; i++)
        {
            // Any direction other than BACK counts as running toward the last waypoint.
            bool isLast = enviroment.RoadLanes[i].direction == W.DIRECT_BACK.BACK ? false : true;
            int lane = enviroment.RoadLanes[i].traficLane;
            if (isLast)
            {
                lanesWayPoint[i] = new W.WayPointPtr_NextWPDToEnvLast(enviroment.RoadLanes[i].traficLane);
                W.WayPointPtr_NextWPDToEnvLast.leftLastLine = Mathf.Max(W.WayPointPtr_NextWPDToEnvLast.leftLastLine, lane);
                W.WayPointPtr_NextWPDToEnvLast.rightLastLine = Mathf.Min(W.WayPointPtr_NextWPDToEnvLast.rightLastLine, lane);
            }
            else
            {
                lanesWayPoint[i] = new W.WayPointPtr_NextWPDToEnvFirst(enviroment.RoadLanes[i].traficLane);
                W.WayPointPtr_NextWPDToEnvFirst.leftLastLine = Mathf.Min(W.WayPointPtr_NextWPDToEnvFirst.leftLastLine, lane);
                W.WayPointPtr_NextWPDToEnvFirst.rightLastLine = Mathf.Max(W.WayPointPtr_NextWPDToEnvFirst.rightLastLine, lane);
            }
        }

        // Update indexes these arrays by position in RoadLanes, while FirstCreateTraffic indexes
        // them by traficLane, so each lane's traficLane has to equal its index.
        laneWithTraffic = new TrafficInLane[lanesGLCount];
        for (int i = 0; i < lanesGLCount; i++)
        {
            laneWithTraffic[i] = new TrafficInLane();
        }

        // Runs after the arrays above exist, because it fills laneWithTraffic and clones
        // lanesWayPoint.
        FirstCreateTraffic();
    }

    /// <summary>
    /// Queues a car for Update to place. The cast throws if TCObj is not a GameObject, and a
    /// missing SmartAICar2_3 leaves trafficForCreate null.
    /// </summary>
    public void AddTrafficForCreate(int traficLane, Object TCObj, bool ahead, int indexTraffic)
    {
        SmartAICar2_3 script = ((GameObject)TCObj).GetComponent<SmartAICar2_3>();
        TrafficStructure structTraffic = new TrafficStructure();
        structTraffic.trafficForCreate = script;
        structTraffic.ahead = ahead;
        structTraffic.idTraffic = indexTraffic;
        laneWithTraffic[traficLane].trafficStructure.Add(structTraffic);
    }


    /// <summary>
    /// Gives each car of each lane a slot within twice spawnDistance and tries to place it at a
    /// random offset in that slot, outside the band around spawnDistance. Cars that cannot be
    /// placed this way are queued for Update.
    /// </summary>
    void FirstCreateTraffic()
    {
        foreach (RoadLane rl in enviroment.RoadLanes)
        {
            float mainSlotLength = 0.0f;
            float backSlotLength = 0.0f;
            
            // A single car gets one slot of spawnDistance in both groups.
            if (rl.carsCount == 1)
            {
                mainSlotLength = rl.spawnDistance;
                backSlotLength = rl.spawnDistance;
            }
            else if (isNearIntersection)
            {
                // Near an intersection, cars alternate between a main group (even i) and a back
                // group (odd i), and each group spreads over twice spawnDistance. With an odd
                // count the main group takes one car more: 5 cars and spawnDistance 200 give cars
                // 2, a main slot of about 133 and a back slot of 200.
                if (rl.carsCount % 2 != 0)
                {
                    
                    int cars = rl.carsCount;
                    cars = cars - 1;
                    cars = cars / 2;

                    int cars2 = 1;

                    mainSlotLength = (rl.spawnDistance * 2) / (cars + cars2);
                    backSlotLength = (rl.spawnDistance * 2) / cars;

                }
                else
                {
                    // Each group holds half the cars. Example: 4 cars and spawnDistance 200 give
                    // 200-unit slots in both groups.
                    mainSlotLength = (rl.spawnDistance * 2) / (rl.carsCount / 2);
                    backSlotLength = (rl.spawnDistance * 2) / (rl.carsCount / 2);
                }
            }
            else
            {
                // Away from intersections every car uses the back slot: 4 cars and spawnDistance
                // 200 give 100-unit slots starting at 0, 100, 200 and 300.
                backSlotLength = (rl.spawnDistance * 2) / rl.carsCount;
            }
            
            float firstSpawnPosition = 0.0f;
            float secondSpawnPosition = backSlotLength;

            float firstSpawnPositionMain = 0.0f;
            float secondSpawnPositionMain = mainSlotLength;

            float firstSpawnPositionBack = 0.0f;
            float secondSpawnPositionBack = backSlotLength;

            for (int i = 0; i < rl.carsCount; i++)
            {
                // Even cars take the next main slot and odd cars the next back slot.
                if (isNearIntersection)
                {
                    if (i % 2 == 0)
                    {
                        firstSpawnPosition = firstSpawnPositionMain;
                        secondSpawnPosition = secondSpawnPositionMain;
                    }
                    else 
                    {
                        firstSpawnPosition = firstSpawnPositionBack;
                        secondSpawnPosition = secondSpawnPositionBack;
                    }
                }

                // Spans plus or minus checkDistanceFirst around spawnDistance; with spawnDistance
                // 200 the band runs from 150 to 250.
                float bandStart = rl.spawnDistance - checkDistanceFirst;
                float bandEnd = rl.spawnDistance + checkDistanceFirst;

                // The object returned by GetCar is kept as the template that InitializeTC later
                // instantiates.
                GameObject car = rl.GetCar();
                SmartAICar2_3 scriptCar = car.GetComponent<SmartAICar2_3>();

                TrafficStructure structTraffic = new TrafficStructure();
                structTraffic.trafficForCreate = scriptCar;
                structTraffic.idTraffic = scriptCar.indexCar;
                
                bool isLast = rl.direction == W.DIRECT_BACK.BACK ? false : true;

                // A slot lying wholly inside the band leaves no offset to draw, so the car is
                // queued. Its ahead stays false, so Update searches backward from the last
                // waypoint.
                if (firstSpawnPosition > bandStart && secondSpawnPosition < bandEnd) 
                {
                    laneWithTraffic[rl.traficLane].trafficStructure.Add(structTraffic);
                }
                else 
                {
                    bool picked = true;
                    int attempt = 0;

                    // Draws integer offsets in the slot until one falls outside the band;
                    // Random.Range excludes the upper bound. Only ten draws are tested: the
                    // eleventh sets picked to false and the car is queued instead.
                    do
                    {
                        attempt++;
                        rnd = Random.Range((int)firstSpawnPosition, (int)secondSpawnPosition);

                        if (attempt > 10)
                        {
                            picked = false;
                            break;
                        }
                    }
                    while (rnd < bandEnd && rnd > bandStart);
                    
                    if (picked == false)
                    {
                        laneWithTraffic[rl.traficLane].trafficStructure.Add(structTraffic);
                    }
                    else 
                    {
                        // The drawn offset becomes the minimum distance from the first waypoint
                        // within spawnDistance, and 15 is the clearance required from other cars.
                        if (!isNearIntersection)
                        {
                            FindWaypointAtFirstForFirstTraffic(structTraffic, rl.traficLane, isLast, false, 15f, rl.spawnDistance, rnd, 0);
                        }
                        else
                        {
                            // Near an intersection, odd cars search with direction 0 and even cars
                            // with direction 1.
                            if (i % 2 != 0)
                            {
                                FindWaypointAtFirstForFirstTraffic(structTraffic, rl.traficLane, isLast, false, 15f, rl.spawnDistance, rnd, 0);
                            }
                            else
                            {
                                FindWaypointAtFirstForFirstTraffic(structTraffic, rl.traficLane, isLast, false, 15f, rl.spawnDistance, rnd, 1);
                            }
                        }
                    }
                }               

                // Only the group that was just used advances its window.
                if (isNearIntersection)
                {
                    if (i % 2 == 0)
                    {
                        firstSpawnPositionMain = firstSpawnPositionMain + mainSlotLength;
                        secondSpawnPositionMain = secondSpawnPositionMain + mainSlotLength;
                    }
                    else
                    {
                        firstSpawnPositionBack = firstSpawnPositionBack + backSlotLength;
                        secondSpawnPositionBack = secondSpawnPositionBack + backSlotLength;
                    }
                }
                else
                {
                    firstSpawnPosition = firstSpawnPosition + backSlotLength;
                    secondSpawnPosition = secondSpawnPosition + backSlotLength;
                }
            }
        }
        // Cars placed above were created disabled because isFirstTraffic was true; this coroutine
        // enables them later.
        StartCoroutine(WaitFrames());    
    }

    /// <summary>
    /// Waits for three end-of-frame points before enabling the first traffic. Meanwhile Update may
    /// place queued cars, and those are created already enabled.
    /// </summary>
    public IEnumerator WaitFrames()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        ActivateTraffic();
    }  

    /// <summary>
    /// Enables every car in both direction lists, including ones that are already enabled. Police
    /// cars also need ActivatePolice, SoundPolice and FogLight, because a missing one makes
    /// GetComponent return null and the access throw.
    /// </summary>
    public void ActivateTraffic()
    {   
        foreach (SmartAICar2_3 car in TCsWithEnvironmentDirection_toLast)
        {
            if (car.isPolice)
            {
                car.enabled = true;
                car.GetComponent<ActivatePolice>().enabled = true;
                car.GetComponent<SoundPolice>().enabled = true;
                car.GetComponent<FogLight>().enabled = true;
            }
            else
            {
                car.enabled = true;
            }
        }
        foreach (SmartAICar2_3 car in TCsWithEnvironmentDirection_toFirst)
        {
            if (car.isPolice)
            {
                car.enabled = true;
                car.GetComponent<ActivatePolice>().enabled = true;
                car.GetComponent<SoundPolice>().enabled = true;
                car.GetComponent<FogLight>().enabled = true;
            } 
            else 
            {
                car.enabled= true;
            }
        }
    }

    void Update()
    {
        int lenghtLaneWithTraffic = laneWithTraffic.Length;
        for (int i = 0; i < lenghtLaneWithTraffic; i++)
        {
            RoadLane rlGL = enviroment.RoadLanes[i];
            bool isLast = rlGL.direction == W.DIRECT_BACK.BACK ? false : true;

            // Copied to an array because a successful search removes its entry from this list, and
            // removing an item during a foreach over the list would throw.
            TrafficStructure[] trafficStructureArray = laneWithTraffic[i].trafficStructure.ToArray();

            foreach (TrafficStructure item in trafficStructureArray)
            {
                // Queued cars are placed using their own spawnDistance, distanceWaypoint and
                // spawnCheckDistance, since infoFromTraffic is true.
                if (item.ahead)
                {
                    FindWaypointAtFirstWithStruct(item, i, isLast, true);
                }
                else
                {
                    FindWaypointAtLastWithStruct(item, i, isLast, true);
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the car under TrafficParentReference, gives it its lane and id, and registers
    /// it in the list for its direction. First traffic stays disabled until ActivateTraffic runs.
    /// </summary>
    public SmartAICar2_3 InitializeTC(RoadLane rl, int traficLane, Object TCObj, bool isFirstTraffic, int idTraffic)
    {
        bool isLast = rl.direction == W.DIRECT_BACK.BACK ? false : true;

        GameObject newGO = (GameObject)Instantiate(TCObj);
        newGO.transform.parent = TrafficParentReference.obj.gameObject.transform;
        
        SmartAICar2_3 scriptNewGO = newGO.GetComponent<SmartAICar2_3>();
        scriptNewGO.EnvLaneNumSrc = traficLane;

        scriptNewGO.indexCar = idTraffic;
        
        if (!isFirstTraffic) 
        {   
            if (scriptNewGO.isPolice)
            {
                scriptNewGO.enabled = true;
                scriptNewGO.GetComponent<ActivatePolice>().enabled = true;
                scriptNewGO.GetComponent<SoundPolice>().enabled = true;
                scriptNewGO.GetComponent<FogLight>().enabled = true;
            }
            else
            {
                scriptNewGO.enabled = true;
            } 
            
        }

        if (scriptNewGO.isPolice)
        {
            listPolice.Add(scriptNewGO.gameObject.GetComponent<ScriptPolice>());
        }

        if (isLast)
        {
            TCsWithEnvironmentDirection_toLast.Add(scriptNewGO);
            // The car receives the shared list itself, so it also sees cars added after it.
            scriptNewGO.TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toLast;
        }
        else
        {
            TCsWithEnvironmentDirection_toFirst.Add(scriptNewGO);
            scriptNewGO.TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toFirst;
        }

        // Speed is drawn at random between the lane's TCMinSpeed and TCMaxSpeed.
        scriptNewGO.maxSpeed = Random.Range(rl.TCMinSpeed, rl.TCMaxSpeed);

        return scriptNewGO;
    }
        
    
    /// <summary>
    /// Steps forward from the lane's first waypoint and creates the car at the first waypoint that
    /// passes the checks. If none passes, the entry stays queued for the next frame.
    /// </summary>
    void FindWaypointAtFirstWithStruct(TrafficStructure smartStruct, int lane, bool toLast, bool infoFromTraffic, float distanceBetweenTraffic = 0.0f, float spawnDistance = 0.0f)
    {
        // A TriggerAction.direction of back or front maps to direction 1; any other value maps to
        // 0.
        if (TriggerAction.direction == TriggerType.triggerType.back || TriggerAction.direction == TriggerType.triggerType.front)
        {
            direction = 1;
        }
        else
        {
            direction = 0;
        }
            
        bool directionChanged = false;
        // Near an intersection the direction is drawn as 0 or 1 instead. A draw that differs from
        // the trigger value halves the minimum player distance below.
        if (isNearIntersection)
        {
            int dir = Random.Range(0, 2);

            if (dir != direction) 
            {
                directionChanged = true;
            }
            direction = dir;
        }
        
        if (toLast) 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toLast;
        }
        else 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toFirst;
        }

        Vector3 playerPos = Player.myTransform.position;

        // The search moves a clone, so the lane's template pointer keeps its place.
        W.WayPointPointer wayPointPtr = lanesWayPoint[lane].Clone();

        wayPointPtr.ChangeArray(direction);
        wayPointPtr.traficLane = lane;

        Vector3 wp = ToFirstWP(wayPointPtr);

        bool find = true;

        // Minimum player distance used when infoFromTraffic is false.
        float checkRayDistance = 50f;
        float sd, ddwp;

        if (infoFromTraffic)
        {
            sd = smartStruct.trafficForCreate.spawnDistance;
            ddwp = smartStruct.trafficForCreate.distanceWaypoint;

            if (directionChanged)
            {
               checkRayDistance = smartStruct.trafficForCreate.spawnCheckDistance / 2;
            }
            else 
            {
                checkRayDistance = smartStruct.trafficForCreate.spawnCheckDistance;
            }
        }
        else 
        {
            sd = spawnDistance;
            ddwp = distanceBetweenTraffic;
        }

        while (true) 
        {
            Vector3 tcPos = wp - playerPos;
            float tcDist = Mathf.Sqrt(tcPos.sqrMagnitude);

            // A waypoint qualifies when its distance from the player is at least checkRayDistance
            // and below sd. With sd 300 and checkRayDistance 50, a waypoint 120 away qualifies;
            // waypoints 40 or 320 away do not.
            if (tcDist < sd && checkRayDistance <= tcDist)
            {
                find = true;
                
                // Only cars in the same direction list and the same source lane block the spot.
                foreach (SmartAICar2_3 script in TCsWithSameEnvDirection)
                {
                    if (script.EnvLaneNumSrc == lane)
                    {
                        Vector3 distVector = wp - script.transform.position;
                        float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                        if (distance < ddwp)
                        {
                            find = false;
                            break;
                        }
                    }
                }

                if (find == true)
                {
                    // Active police block the spot whatever their lane.
                    foreach (ScriptPolice script in listActivePolice)
                    {
                        Vector3 distVector = wp - script.transform.position;
                        float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                        if (distance < ddwp)
                        {
                            find = false;
                            break;
                        }
                    }
                }

                if (find == true)
                {
                    // Removed before creation so the entry is not placed a second time.
                    laneWithTraffic[lane].trafficStructure.Remove(smartStruct);

                    wp = CreateTC(wp, false, wayPointPtr, smartStruct.trafficForCreate.gameObject, lane, false, smartStruct.idTraffic);
                    break;
                }
            }
            // Vector3.zero marks the end of the path and ends the search for this frame; a
            // waypoint sitting exactly at the world origin ends it too.
            wp = GetNextWaypoint(wayPointPtr, true);   
            if (wp == Vector3.zero) break;
        }
    }

    /// <summary>
    /// Mirrors the forward search but starts at the lane's last waypoint and steps backward. Its
    /// default minimum player distance is 20 instead of 50, and it creates the car with backSpawn
    /// true.
    /// </summary>
    void FindWaypointAtLastWithStruct(TrafficStructure smartStruct, int lane, bool toLast, bool infoFromTraffic, float distanceBetweenTraffic = 0.0f, float spawnDistance = 0.0f)
    {
        if (TriggerAction.direction == TriggerType.triggerType.back || TriggerAction.direction == TriggerType.triggerType.front)
        {
            direction = 1;
        }
        else 
        {
            direction = 0;
        }

        bool directionChanged = false;

        if (isNearIntersection)
        {
            int dir = Random.Range(0, 2);

            if (dir != direction) 
            {
                directionChanged = true;
            }
            direction = dir;
        }
       
        if (toLast) 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toLast;
        }
        else 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toFirst;
        }

        Vector3 playerPos = Player.myTransform.position;
        W.WayPointPointer wayPointPtr = lanesWayPoint[lane].Clone();
       
        wayPointPtr.ChangeArray(direction);
        wayPointPtr.traficLane = lane;

        Vector3 wp = ToLastWP(wayPointPtr);

        bool find = true;

		float sd, ddwp;

        float checkRayDistance = 20f;

        if (infoFromTraffic)
        {
            sd = smartStruct.trafficForCreate.spawnDistance;
            ddwp = smartStruct.trafficForCreate.distanceWaypoint;

            if (directionChanged)
            {
                checkRayDistance = smartStruct.trafficForCreate.spawnCheckDistance / 2;
            }
            else 
            {
                checkRayDistance = smartStruct.trafficForCreate.spawnCheckDistance;
            }
        }
        else 
        {
            sd = spawnDistance;
            ddwp = distanceBetweenTraffic;
        }

        while (true) 
        {
			Vector3 tcPos = wp - playerPos;
            float tcDist = Mathf.Sqrt(tcPos.sqrMagnitude);

            if (tcDist < sd && checkRayDistance <= tcDist)
            {
                find = true;
                foreach (SmartAICar2_3 script in TCsWithSameEnvDirection)
                {
                    if (script.EnvLaneNumSrc == lane)
                    {
                        Vector3 distVector = wp - script.transform.position;
                        float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                        if (distance < ddwp)
                        {
                            find = false;
                            break;
                        }
                    }
                }

                if (find == true)
                {
                    foreach (ScriptPolice script in listActivePolice)
                    {
                        Vector3 distVector = wp - script.transform.position;
                        float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                        if (distance < ddwp)
                        {
                            find = false;
                            break;
                        }
                    }
                }

                if (find == true)
                {
                    laneWithTraffic[lane].trafficStructure.Remove(smartStruct);
                    
                    wp = CreateTC(wp, true, wayPointPtr, smartStruct.trafficForCreate.gameObject, lane, false, smartStruct.idTraffic);
                    break;
                }
            }

			wp = GetPrevWaypoint(wayPointPtr, true);
            if (wp == Vector3.zero)
			{
				break;
			}
        }
    }

    /// <summary>
    /// Places a first-traffic car by walking backward from the last waypoint. The first waypoint
    /// within spawnDistance of the player becomes a reference point. The car is created at the
    /// first later waypoint that is at least checkDistanceFirst from the player, farther than
    /// minDistance from the reference and clear of other cars. The direction parameter overwrites
    /// the field that the helpers read.
    /// </summary>
    void FindWaypointAtFirstForFirstTraffic(TrafficStructure smartStruct, int lane, bool toLast, bool infoFromTraffic, float distanceBetweenTraffic = 0.0f, float spawnDistance = 0.0f, float minDistance = 0.0f, int direction = 0)
    {
         this.direction = direction;
         bool wpNeedSet = false;

        if (toLast) 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toLast;
        }
        else 
        {
            TCsWithSameEnvDirection = TCsWithEnvironmentDirection_toFirst;
        }

       
        Vector3 playerPos = Player.myTransform.position;
        W.WayPointPointer wayPointPtr = lanesWayPoint[lane].Clone();

        wayPointPtr.ChangeArray(direction);
        wayPointPtr.traficLane = lane;

        Vector3 wp = ToLastWP(wayPointPtr);
        Vector3 wpNeed = ToLastWP(wayPointPtr);

        bool find = true;

        float sd;
        float ddwp;

        if (infoFromTraffic)
        {
            sd = smartStruct.trafficForCreate.spawnDistance;
            ddwp = smartStruct.trafficForCreate.distanceWaypoint;
        }
        else 
        {
            sd = spawnDistance;
            ddwp = distanceBetweenTraffic;
        }
            
        while (true) 
        {
            Vector3 tcPos = wp - playerPos;
            float tcDist = Mathf.Sqrt(tcPos.sqrMagnitude);

            // Example: with spawnDistance 200 and minDistance 120, the first waypoint under 200
            // from the player becomes wpNeed. The car goes to the first later waypoint that is
            // more than 120 from wpNeed in a straight line, still under 200 from the player and at
            // least 50 away from it.
            if (tcDist < sd) 
            {
                if (wpNeedSet == false) 
                {
                    wpNeed = wp;
                    wpNeedSet = true;
                }

                float dd = Vector3.Distance(wpNeed, wp);

                if (checkDistanceFirst <= tcDist && dd > minDistance) 
                {
                    find = true;
                    // Unlike the queued searches, any car in the same direction list blocks the
                    // spot, whatever its lane.
                    foreach (SmartAICar2_3 script in TCsWithSameEnvDirection)
                    {                        
                        Vector3 distVector = wp - script.transform.position;
                        float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                        if (distance < ddwp)
                        {
                            find = false;
                            break;
                        }                        
                    }

                    if (find == true)
                    {
                        foreach (ScriptPolice script in listActivePolice)
                        {
                            Vector3 distVector = wp - script.transform.position;
                            float distance = Mathf.Sqrt(distVector.sqrMagnitude);
                            if (distance < ddwp)
                            {
                                find = false;
                                break;
                            }
                        }
                    }

                    if (find == true)
                    {
                        // First-traffic entries were never queued, so this Remove finds nothing
                        // and the list stays as it was.
                        laneWithTraffic[lane].trafficStructure.Remove(smartStruct);
                        wp = CreateTC(wp, true, wayPointPtr, smartStruct.trafficForCreate.gameObject, lane, true, smartStruct.idTraffic);
                        break;
                    }  
                }                               
            }

            wp = GetPrevWaypoint(wayPointPtr, true);
            if (wp == Vector3.zero)
            {
               // At the end of the path the car is queued for Update instead of dropped; it keeps
               // its ahead flag and its id.
               CreateSmartTraffic.obj.AddTrafficForCreate(lane, smartStruct.trafficForCreate.gameObject, smartStruct.ahead, smartStruct.idTraffic);
               break;
            }
        }  
    }

    Vector3 CreateTC(Vector3 wp, bool backSpawn, W.WayPointPointer targetWayPointPtr, GameObject car, int lane, bool isFirstTraffic, int idTraffic)
    {
        RoadLane rl = EnvironmentSettings.obj.RoadLanes[lane];

        // The direction is written to the template before InitializeTC instantiates it.
        car.GetComponent<SmartAICar2_3>().direction = direction;
        SmartAICar2_3 scriptNewGO = InitializeTC(rl, lane, car, isFirstTraffic, idTraffic);
        float coefHeight = scriptNewGO.coefHeight;

        Vector3 wpFirst = wp;
        // The position is lowered by the car's coefHeight, while wpFirst keeps the original point
        // for the return value.
        wp.y = wp.y - coefHeight;

        // This advances the search pointer, so the clone handed to the car starts at the following
        // waypoint, which also becomes the car's target.
        Vector3 nextWp = GetNextWaypoint(targetWayPointPtr, false);

        W.WayPointPointer targetWayPointPtrClone = targetWayPointPtr.Clone();
        targetWayPointPtrClone.ChangeArray(direction);

        Vector3 wp_1 = nextWp;

        // Zero means there is no next waypoint, so the point is left unlowered.
        if (nextWp != Vector3.zero)
        {
            nextWp.y = nextWp.y - coefHeight;
        }

        scriptNewGO.transform.position = wp;
        scriptNewGO.wayPointPtr = targetWayPointPtrClone;
        scriptNewGO.targetWayPoint = wp_1;
        // Faces the lowered next point, so the car looks along the path at its own height.
        scriptNewGO.transform.LookAt(nextWp);

        return wpFirst;
    }

    /// <summary>
    /// These four helpers pass the shared direction field to the pointer, so they follow whatever
    /// value the last search set.
    /// </summary>
    public Vector3 GetNextWaypoint(W.WayPointPointer targetWayPointPtr, bool forFind = true)
    {
        return targetWayPointPtr.ToNextWP(direction, forFind);
    }

    public Vector3 GetPrevWaypoint(W.WayPointPointer targetWayPointPtr, bool forFind = true)
    {
        return targetWayPointPtr.ToPrevWP(direction, forFind);
    }

    public Vector3 ToFirstWP(W.WayPointPointer targetWayPointPtr)
    {
        return targetWayPointPtr.ToFirstWP(direction);
    }

    public Vector3 ToLastWP(W.WayPointPointer targetWayPointPtr)
    {
        return targetWayPointPtr.ToLastWP(direction);
    }
}
