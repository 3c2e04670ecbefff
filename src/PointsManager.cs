/*
 * Scores drifts for the player's car. Each physics step while the game runs, it averages slip
 * values over the powered wheels to decide when a drift starts or ends. Points build up during a
 * drift, are banked into the total when it ends, and are dropped when a vehicle collision cancels
 * it. A multiplier grows during a drift, and a coroutine drains a bar and resets it a few seconds
 * after the drift. Drift-zone callbacks show bonus values and award them times the multiplier.
 * Setup runs on the GameManager's vehicle-loaded event, and the component stays disabled until the
 * wheels are found.
 */
using UnityEngine;
using System.Collections;
using ParkingGame.Gameplay;

public class PointsManager : MonoBehaviour {
	
    /// <summary>
    /// Parent object of the debug readouts; shown or hidden through the showDebugStats setter.
    /// </summary>
    public GameObject debugTitles;
    //exSpriteFont txt objects
    public exSpriteFont totalPointValueTxt;
    public exSpriteFont currentPointValueTxt;
    public exSpriteFont currentMultiplierTxt;
    public GuiTranslateObject txtObject;

    //debug stat txt objects
    public exSpriteFont slipAngle;
    public exSpriteFont slipRatio;
    public exSpriteFont slipVelo;
    public exSpriteFont lateralSlip;
    public exSpriteFont carVelocity;

    //car being used
    private Car car;
    //array of powered wheels, with our implementation only the back wheels are powered
    private Wheel[] poweredWheels;
	//text color change vars
    private Color whiteCol;
    /// <summary>
    /// Set on each vehicle load: white is neutral, green marks a banked drift or success, red a
    /// cancel or fail, and yellow a paused zone.
    /// </summary>
    private Color greenCol;
    private Color redCol;
    private Color yelCol;
    //point var saves
    public int totalPoints;
	/// <summary>
	/// Points of the drift in progress, or of the one just ended until HideTxt sets them back to
	/// zero.
	/// </summary>
	public int currentPoints;
	/// <summary>
	/// Starts at 1 and grows by one per addMultiplierTimeInterval of continuous drifting; it scales
	/// both drift points and zone bonuses.
	/// </summary>
	public int currentPointsMultiplier;
    //public var, these are used to change the way drifting occures
    [HideInInspector]
    public bool drift;
    /// <summary>
    /// waitForHideTxt is set when a drift ends or is cancelled, so the non-drifting branch of
    /// FixedUpdate clears the current points two seconds after endDriftTime.
    /// </summary>
    [HideInInspector]
    public bool waitForHideTxt;
    [HideInInspector] //var stores end of drift time
    public float endDriftTime;
    [HideInInspector] //var stores time of next multiplier increase
    public float addMultiplierTime;
    /// <summary>
    /// endAngleStartTime is when the slip angle first fell below endAngle; the drift ends once the
    /// angle stays below for endAngleDurationTime.
    /// </summary>
    [HideInInspector]
    public float endAngleStartTime;
    /// <summary>
    /// endAngleOccured is true while the slip angle is below endAngle, and is cleared when the
    /// angle rises again or the drift ends.
    /// </summary>
    [HideInInspector]
    public bool endAngleOccured;
	/// <summary>
	/// A drift begins only when slip ratio, velocity and slip angle all exceed startSlipRatio,
	/// startVelocity and startAngle in the same step.
	/// </summary>
	public float startVelocity;
	/// <summary>
	/// Velocity below endVelocity ends a drift at once, while a slip angle below endAngle ends it
	/// only after endAngleDurationTime seconds.
	/// </summary>
	public float endVelocity;
	public float startAngle;
	public float endAngle;
    public float endAngleDurationTime;
	public float startSlipRatio;
    /// <summary>
    /// Scales the weighted sum in CalculateDriftPoints before rounding up; a sum of 42 at
    /// multiplier 1 gives ceil(4.2) = 5 points per step.
    /// </summary>
    public float scoreMultiplier = 0.1f;
    /// <summary>
    /// Seconds of continuous drifting per multiplier step.
    /// </summary>
    public float addMultiplierTimeInterval;
    /// <summary>
    /// Seconds after a drift ends before the multiplier falls back to 1, unless a new drift starts
    /// first.
    /// </summary>
    public float multiplierSecondsToReset = 5;

    /// <summary>
    /// Weights of car velocity, mean absolute slip angle, mean slip velocity and mean absolute
    /// lateral slip in the per-step point formula.
    /// </summary>
    public float velocityFactor;
    public float angleFactor;
    public float slipVelocityFactor;
    public float lateralSlipFactor;

    /// <summary>
    /// Seconds the bonus text stays after a zone pause, fail or success before BonusPointsHide
    /// clears it.
    /// </summary>
    public float bonusPointsHideTime = 5;

    /// <summary>
    /// Scaled on x from 1 (full) down to 0 while the multiplier countdown runs.
    /// </summary>
    public Transform multiplierBar;
    /// <summary>
    /// Banked drift points are rounded up to a multiple of this.
    /// </summary>
    private const int ROUND_TO = 25;

    /// <summary>
    /// insideDriftZone gates UpdateBonusPoints, so the bonus text follows multiplier changes only
    /// while a zone is active.
    /// </summary>
    [HideInInspector]
    public bool insideDriftZone;
    public exSpriteFont bonusPointValueTxt;
    /// <summary>
    /// bonusPointValue is the base value of the current zone, multiplied by currentPointsMultiplier
    /// when shown and when awarded.
    /// </summary>
    [HideInInspector]
    public int bonusPointValue;

	/// <summary>
	/// Assigning this field directly does not toggle debugTitles; only the property setter does.
	/// </summary>
	[SerializeField]
	private bool _showDebugStats;

	[SerializeField]
	public bool _useDriftSupport;

	public bool IsDrifting
	{
		get {return this.drift;}
	}

    /// <summary>
    /// The setter also shows or hides debugTitles, and while true, FixedUpdate refreshes the debug
    /// readouts each step.
    /// </summary>
    public bool showDebugStats
    {
        get { return _showDebugStats; }
        set
        {
            _showDebugStats = value;
            debugTitles.SetActive(_showDebugStats);
        }
    }
	
	//default singleton functions with private instance
	private static PointsManager instance;
	/// <summary>
	/// Caches the first PointsManager found by scene search and returns null if none exists.
	/// </summary>
	public static PointsManager Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(PointsManager)) as PointsManager;
			}
			return instance;
		}
	}
    /// <summary>
    /// Static, so it is shared by all instances; set to true by FindPoweredWheels and not reset in
    /// this class.
    /// </summary>
    public static bool carInit = false;

    public int GetTotalPoints() {
        return totalPoints;
    }

    /// <summary>
    /// Hooks game events: a vehicle load resets scoring, time-up finishes the level, and the
    /// recorder's time set repaints every text.
    /// </summary>
    private void Awake() {
        GameManager.Instance.VehicleLoaded += HandleVehicleLoaded;
        GameManager.Instance.TimeUp += HandleTimeUp;

        GameStateRecorder.Instance.TimeSet += HandleTimeSet;
		Debug.Log ("[POINTS MANAGER STARTING]");
	}

    /// <summary>
    /// The time value passed in is ignored; the texts are refreshed from the current fields.
    /// </summary>
    private void HandleTimeSet(float obj) {
        UpdateDisplayedTxtsOnRewind();
    }

    private void OnDestroy() {
        // this fails at the main menu because the GameManager instance is already dead
        if(GameManager.Instance) {
            GameManager.Instance.VehicleLoaded -= HandleVehicleLoaded;
            GameManager.Instance.LevelLoaded -= FindPoweredWheels;
            GameManager.Instance.TimeUp -= HandleTimeUp;
        }

        if(GameStateRecorder.Instance) {
            GameStateRecorder.Instance.TimeSet -= HandleTimeSet;
        }

        // The collision hook exists only if FindPoweredWheels has run for a car.
        if(car) {
            car.VehicleCollision -= CancelDrift;
        }
    }

    private void HandleTimeUp() {
        FinishLevel();
    }

    //function called to initialise points
    //refresh car var 
    private void HandleVehicleLoaded() {
        transform.position = Vector3.zero;
          
        whiteCol = new Color(1f, 1f, 1f); //white col for total, white/red/green for points, yellow for point mult
        greenCol = new Color(0f, 1f, 0f);
        redCol = new Color(1f, 0f, 0f);
        yelCol = Color.yellow;
				
        // Clears all score state for the new vehicle, but the cached last* values are left alone,
        // so UpdateDisplayedTxts repaints only the fields that differ from them.
        currentPoints = 0;
        currentPointsMultiplier = 1;
        totalPoints = 0;
        currentPointValueTxt.text = "0";
        currentPointValueTxt.topColor = whiteCol;
        currentPointValueTxt.botColor = whiteCol;
        totalPointValueTxt.text = "0";

        drift = false;

        // Stays disabled until the wheels are found, so FixedUpdate cannot read a missing or
        // outdated poweredWheels array.
        this.enabled = false;
        // If the level is already loaded, the wheels are looked up now; otherwise the code waits
        // for LevelLoaded, removing the handler first so repeated vehicle loads add only one
        // subscription.
        if(GameManager.Instance.IsLevelLoaded) {
            FindPoweredWheels();
        }
        else {
            GameManager.Instance.LevelLoaded -= FindPoweredWheels;
            GameManager.Instance.LevelLoaded += FindPoweredWheels;
        }

        // Resets the multiplier and stops a pending bonus hide; the bonus text is cleared at once
        // instead.
        ResetMultiplier();
        StopCoroutine("BonusPointsHide");
        bonusPointValueTxt.text = string.Empty;
        insideDriftZone = false;
    }

    /// <summary>
    /// Must run after the level is loaded, since the car and its wheels are found by scene search.
    /// The collision hook is attached once, however often this runs for the same car.
    /// </summary>
    private void FindPoweredWheels() {
        car = FindObjectOfType(typeof(Car)) as Car;

        // Collects every wheel in the scene marked isPowered, not only the wheels of the car found
        // above.
        ArrayList pw = new ArrayList();
        foreach(Wheel wheel in FindObjectsOfType(typeof(Wheel))) {
            if(wheel.isPowered) {
                pw.Add(wheel);
            }
        }

        poweredWheels = new Wheel[pw.Count];
        for(int i = 0; i < poweredWheels.Length; i++) {
            poweredWheels[i] = pw[i] as Wheel;
        }

        // Turns per-step scoring back on now that the car and wheels are known.
        this.enabled = true;
        car.VehicleCollision -= CancelDrift;
        car.VehicleCollision += CancelDrift;
        carInit = true;
    }
	
	//start drift function
	void StartDrift() {
		// Starts a drift from zero points and schedules the first multiplier step one interval
		// ahead. It also stops any running reset countdown, so the multiplier carried over from
		// the last drift survives with a full bar.
		drift = true;
		currentPoints = 0;
		currentPointValueTxt.text = "0";
		currentPointValueTxt.botColor = whiteCol; //set text to white
    	currentPointValueTxt.topColor = whiteCol;
        addMultiplierTime = Time.time + addMultiplierTimeInterval;
        StopCoroutine("MultiplierResetCountdown");
        SetMultiplierBar(1);
	}
	
	//end drift function
	void EndDrift() {
	    drift = false;
        // Rounds up to a multiple of ROUND_TO before banking; 101 becomes ceil(4.04) * 25 = 125,
        // and 0 stays 0.
        currentPoints = Mathf.CeilToInt(currentPoints / (float)ROUND_TO) * ROUND_TO;
		currentPointValueTxt.text = currentPoints.ToString();
		totalPoints += currentPoints;
        currentPointValueTxt.botColor = greenCol; //change text to green to signal end of drift, will fade back to white txt
        currentPointValueTxt.topColor = greenCol;
        endDriftTime = Time.time; //save time of slip end
        waitForHideTxt = true; //tell to wait for txt hide
        // The multiplier is kept for multiplierSecondsToReset seconds, so a quick new drift
        // continues it.
        StartCoroutine("MultiplierResetCountdown");
	}

    /// <summary>
    /// Runs on any vehicle collision and is skipped while disabled. Unlike EndDrift, it does not
    /// bank currentPoints and drops the multiplier at once. It also runs with no drift active,
    /// turning the text red and restarting the hide timer.
    /// </summary>
    public void CancelDrift(Collision collision) {
        if(!this.enabled) { return; }

        drift = false;
        currentPointValueTxt.botColor = redCol; //change text to red to signal end of drift, will fade back to white txt
        currentPointValueTxt.topColor = redCol;
        endDriftTime = Time.time; //save time of slip end
        waitForHideTxt = true; //tell to wait for txt hide
        ResetMultiplier();
    }

    //finish level function
    //set finish txts and save end point calc  
	public void FinishLevel() {
		// Disabling stops FixedUpdate, so no further drift can start or score after this.
		this.enabled = false;
		// Only a running drift is banked; points left on screen were banked or dropped already.
		if(drift) {
			EndDrift();
		}
        // Repaints the texts so the final total shows at once.
        UpdateDisplayedTxts();
	}

    /// <summary>
    /// Subtracts a penalty from the total and clamps at zero; a total of 30 minus 50 gives 0.
    /// </summary>
    public void DecPoints(int val) {
        totalPoints -= val;
        if(totalPoints < 0) { totalPoints = 0; }
    }
	
	//hide point txt function
	void HideTxt() {
        // Clears the leftover points display two seconds after a drift ends or is cancelled.
        waitForHideTxt = false; //done waiting for txt hide
		currentPoints = 0;
		currentPointValueTxt.botColor = whiteCol; //set text to white
    	currentPointValueTxt.topColor = whiteCol;
    	currentPointValueTxt.text = "0";
	}

    //fixed update, because forces used is all fixed update so force effect must be read before change
    //if drifting is occuring, check for drift ending events
    //if not drifting, check for drift start events
    // calculate drift points using formula below
    // using var vel, ang, slipVel and latSlip then speed of ability to gain points
    void FixedUpdate() {
        // No scoring happens before the game starts.
        if(!GameManager.Instance.IsGameStarted) { return; }

		if(drift) {
            // The drift does not stop the moment the angle drops: the angle must stay below
            // endAngle for endAngleDurationTime, and rising above it restarts the wait.
            if(GetSlipAngle() < endAngle) {
                if(!endAngleOccured) {
                    endAngleOccured = true;
                    endAngleStartTime = Time.time;
                }
            }
            else {
                endAngleOccured = false;
            }
            // With endAngleDurationTime 0.5, an angle below endAngle from t=10.0 ends the drift at
            // the first step after t=10.5, while low velocity ends it immediately. The ending step
            // scores nothing.
            if(car.Velocity < endVelocity || (endAngleOccured && Time.time > (endAngleStartTime + endAngleDurationTime))) {
                endAngleOccured = false;
                EndDrift();
            }
            else {
                CalculateDriftPoints();
            }

		    UpdateDisplayedTxts();

            // The multiplier grows once per interval of drifting, and the bonus text follows it
            // while inside a zone.
            if(Time.time > addMultiplierTime) {
                currentPointsMultiplier++;
                UpdateBonusPoints();
                addMultiplierTime=Time.time+addMultiplierTimeInterval;
            }
		}
		else {
            // All three averages must exceed their start thresholds in the same physics step.
            if((GetSlipRatio() > startSlipRatio) && (car.Velocity > startVelocity) && (GetSlipAngle() > startAngle)) {
                StartDrift();
            }
		        
            // The points text lingers two seconds after a drift ends before it resets.
            if(waitForHideTxt && Time.time > endDriftTime + 2) {
                HideTxt();
            }
        }

        if(showDebugStats) {
            ShowDebugStats();
        }
	}
	
	// use vel times velocity factor
    // use ang times angle factor
    // use slip velocity times slip v factor
    // use lateral slip times lateral factor
    // add these values together for point gain with potential multiplier on them
    private void CalculateDriftPoints () {
	    // With velocity 20, angle 30, slip velocity 5, lateral slip 2 and all factors 1, the sum
	    // is 57; times multiplier 2 and scoreMultiplier 0.1 that gives ceil(11.4) = 12 points this
	    // step.
	    currentPoints += Mathf.CeilToInt(currentPointsMultiplier *
            ((car.Velocity * velocityFactor) + (GetSlipAngle() * angleFactor) + 
            (GetSlipVelocity() * slipVelocityFactor) + 
            (GetLateralSlip() * lateralSlipFactor)) * scoreMultiplier);
	}

    /// <summary>
    /// Last values written to the texts, so UpdateDisplayedTxts skips fields that have not changed.
    /// </summary>
    [HideInInspector]
    public int lastTotal, lastCurrent, lastMultiplier;
	private void UpdateDisplayedTxts() {
	    if (lastTotal!=totalPoints) {
		    lastTotal=totalPoints;
	        totalPointValueTxt.text = totalPoints.ToString();
        }
        if (lastCurrent!=currentPoints) {
		    lastCurrent=currentPoints;
	        currentPointValueTxt.text = currentPoints.ToString();
        }
        if ((lastMultiplier!=currentPointsMultiplier)) {
            lastMultiplier=currentPointsMultiplier;
            // The multiplier text is written only for values above 1; ResetMultiplier writes X1
            // itself when the multiplier drops back.
            if(currentPointsMultiplier>1) currentMultiplierTxt.text = "X" + currentPointsMultiplier;
        }
    }
    /// <summary>
    /// Writes all three texts unconditionally and resyncs the cache, since a rewind can restore any
    /// values, including a multiplier of 1.
    /// </summary>
    private void UpdateDisplayedTxtsOnRewind() {
		lastTotal = totalPoints;
        totalPointValueTxt.text = totalPoints.ToString();

		lastCurrent = currentPoints;
        currentPointValueTxt.text = currentPoints.ToString();

		lastMultiplier = currentPointsMultiplier;
        currentMultiplierTxt.text = "X" + currentPointsMultiplier;
    }

    /// <summary>
    /// Mean absolute slip angle of the powered wheels, so left and right slides count alike; angles
    /// of -20 and 10 give 15.
    /// </summary>
    public float GetSlipAngle() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += Mathf.Abs(poweredWheels[i].slipAngle);
        }

        return (toTrack / poweredWheels.Length);
    }

    /// <summary>
    /// Signed mean, but 0 unless the signed sum exceeds 0.1, so sums that are negative or near zero
    /// both give 0; -20 and 10 sum to -10 and return 0.
    /// </summary>
    public float GetSlipAngleRaw() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += poweredWheels[i].slipAngle;
        }
        if(toTrack > 0.1f) {
            return toTrack / poweredWheels.Length;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// Same 0.1 sum cutoff as GetSlipAngleRaw, applied to slip velocity.
    /// </summary>
    public float GetSlipVelo() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += poweredWheels[i].slipVelo;
        }
        if(toTrack > 0.1f) {
            return toTrack / poweredWheels.Length;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// Plain signed mean slip velocity with no cutoff, used in the point formula.
    /// </summary>
    private float GetSlipVelocity() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += poweredWheels[i].slipVelo;
        }

        return (toTrack / poweredWheels.Length);
    }

    /// <summary>
    /// Mean signed slip ratio, compared with startSlipRatio to start a drift.
    /// </summary>
    private float GetSlipRatio() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += poweredWheels[i].slipRatio;
        }

        return (toTrack / poweredWheels.Length);
    }

    /// <summary>
    /// Mean absolute lateral slip across the powered wheels.
    /// </summary>
    private float GetLateralSlip() {
        float toTrack = 0;
        for(int i = 0; i < poweredWheels.Length; i++) {
            toTrack += Mathf.Abs(poweredWheels[i].lateralSlip);
        }

        return (toTrack / poweredWheels.Length);
    }

    /// <summary>
    /// Shows the raw values of the first powered wheel only, while the colour tests use the
    /// averages over all powered wheels.
    /// </summary>
    private void ShowDebugStats() {
        //points txt
        carVelocity.text = "CAR VELOCITY " + (car.Velocity).ToString("0.00");
        slipAngle.text = "SLIP ANGLE " + (poweredWheels[0].slipAngle).ToString("0.00");
        slipRatio.text = "SLIP RATIO " + (poweredWheels[0].slipRatio).ToString("0.00");
        slipVelo.text = "SLIP VELOCITY " + (poweredWheels[0].slipVelo).ToString("0.00");
        lateralSlip.text = "LATERAL SLIP " + (poweredWheels[0].lateralSlip).ToString("0.00");

        //colour code text if not drifting
        if(!drift) {
            if(GetSlipRatio() > startSlipRatio) {
                slipRatio.botColor = greenCol;
                slipRatio.topColor = greenCol;
            }
            else {
                slipRatio.botColor = redCol;
                slipRatio.topColor = redCol;
            }
            if(car.Velocity > startVelocity) {
                carVelocity.botColor = greenCol;
                carVelocity.topColor = greenCol;
            }
            else {
                carVelocity.botColor = redCol;
                carVelocity.topColor = redCol;
            }
            if(GetSlipAngle() > startAngle) {
                slipAngle.botColor = greenCol;
                slipAngle.topColor = greenCol;
            }
            else {
                slipAngle.botColor = redCol;
                slipAngle.topColor = redCol;
            }
        }
        else {
            // While drifting, only velocity is colour coded, against endVelocity; the slip
            // readouts turn white.
            slipRatio.botColor = whiteCol;
            slipRatio.topColor = whiteCol;
            if(car.Velocity < endVelocity) {
                carVelocity.botColor = redCol;
                carVelocity.topColor = redCol;
            }
            else {
                carVelocity.botColor = greenCol;
                carVelocity.topColor = greenCol;
            }
            slipAngle.botColor = whiteCol;
            slipAngle.topColor = whiteCol;
        }
    }

    /// <summary>
    /// Returns the multiplier to 1 with an empty bar, and stops any countdown so it cannot reset
    /// again later.
    /// </summary>
    private void ResetMultiplier() {
        StopCoroutine("MultiplierResetCountdown");
        currentPointsMultiplier = 1;
        UpdateBonusPoints();
        currentMultiplierTxt.text = "X1";
        SetMultiplierBar(0);
    }

    /// <summary>
    /// Drains the bar from 1 to 0 over multiplierSecondsToReset, then resets; with 5 seconds, the
    /// bar is at 3/5 = 0.6 two seconds in. StartDrift stops this by name, which keeps the
    /// multiplier.
    /// </summary>
    private IEnumerator MultiplierResetCountdown() {
        float multiplierResetTime = Time.time + multiplierSecondsToReset;
        while(multiplierResetTime >= Time.time) {
            SetMultiplierBar((multiplierResetTime - Time.time) / multiplierSecondsToReset);
            yield return new WaitForEndOfFrame();
        }
        ResetMultiplier();
    }

    /// <summary>
    /// Only the x scale changes, so the bar shrinks along its local x axis.
    /// </summary>
    private void SetMultiplierBar(float value) {
        multiplierBar.localScale = new Vector3(value, 1, 1);
    }

    /// <summary>
    /// Entering a rectangle zone shows the bonus times the current multiplier, plays its animation
    /// and shows a message placed 45 units above the default message position.
    /// </summary>
    public void RectangleDriftZoneStart(int value) {
        insideDriftZone = true;
        bonusPointValue = value;
        UpdateBonusPoints();
        bonusPointValueTxt.topColor = whiteCol;
        bonusPointValueTxt.botColor = whiteCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Play();
        MessageDisplayManager.Instance.DisplayMessage("RectangleDriftZoneStart",
            MessageStyle.Warning, MessageDisplayManager.Instance.DefaultPosition + (Vector3.up * 45), 0.25f, 2.5f);
    }

    /// <summary>
    /// A fail awards nothing. Any earlier hide is stopped first, so the red text stays for a full
    /// bonusPointsHideTime.
    /// </summary>
    public void RectangleDriftZoneFail() {
        insideDriftZone = false;
        StopCoroutine("BonusPointsHide");
        bonusPointValueTxt.topColor = redCol;
        bonusPointValueTxt.botColor = redCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Stop();
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Rewind();
		MessageDisplayManager.Instance.DisplayMessage("RectangleDriftZoneFail",
            MessageStyle.Warning, MessageDisplayManager.Instance.DefaultPosition + (Vector3.up * 30), 0.25f, 2.5f);
        StartCoroutine("BonusPointsHide");
    }

    public void RectangleDriftZoneSucess() {
        insideDriftZone = false;
        StopCoroutine("BonusPointsHide");
        bonusPointValueTxt.topColor = greenCol;
        bonusPointValueTxt.botColor = greenCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Stop();
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Rewind();
        // The total text repaints only on a drifting step, at level end or on a rewind, since
        // UpdateDisplayedTxts runs only then.
        totalPoints += (bonusPointValue * currentPointsMultiplier);
        MessageDisplayManager.Instance.DisplayMessage("RectangleDriftZoneSucess",
            MessageStyle.Warning, MessageDisplayManager.Instance.DefaultPosition + (Vector3.up * 15), 0.25f, 2.5f);
        StartCoroutine("BonusPointsHide");
    }

    /// <summary>
    /// Same as the rectangle zone start, but without a message.
    /// </summary>
    public void DonutDriftZoneStart(int value) {
        insideDriftZone = true;
        bonusPointValue = value;
        UpdateBonusPoints();
        bonusPointValueTxt.topColor = whiteCol;
        bonusPointValueTxt.botColor = whiteCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Play();
    }

    /// <summary>
    /// A pause leaves the zone and schedules the yellow text to clear, but it does not rewind the
    /// animation, unlike fail and success.
    /// </summary>
    public void DonutDriftZonePause() {
        insideDriftZone = false;
        StopCoroutine("BonusPointsHide");
        bonusPointValueTxt.topColor = yelCol;
        bonusPointValueTxt.botColor = yelCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Stop();
        StartCoroutine("BonusPointsHide");
    }

    /// <summary>
    /// Re-enters the zone with the given value and shows it scaled by the current multiplier.
    /// </summary>
    public void DonutDriftZoneResume(int value) {
        insideDriftZone = true;
        bonusPointValue = value;
        UpdateBonusPoints();
        bonusPointValueTxt.topColor = whiteCol;
        bonusPointValueTxt.botColor = whiteCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Play();
    }

    /// <summary>
    /// Awards the base value times the multiplier at the moment of success; 200 at X3 adds 600.
    /// </summary>
    public void DonutDriftZoneSucess() {
        insideDriftZone = false;
        StopCoroutine("BonusPointsHide");
        bonusPointValueTxt.topColor = greenCol;
        bonusPointValueTxt.botColor = greenCol;
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Stop();
        bonusPointValueTxt.GetComponent<GameObjectAnimation>().Rewind();
        totalPoints += (bonusPointValue * currentPointsMultiplier);
        StartCoroutine("BonusPointsHide");
    }

    /// <summary>
    /// Repaints only while a zone is active, so a finished zone keeps its last shown value in its
    /// result colour.
    /// </summary>
    private void UpdateBonusPoints() {
        if(insideDriftZone) {
            bonusPointValueTxt.text = "+" + (bonusPointValue * currentPointsMultiplier);
        }
    }

    /// <summary>
    /// Waits bonusPointsHideTime seconds, then clears the bonus text; callers stop it by name
    /// before restarting it, so only one wait runs.
    /// </summary>
    private IEnumerator BonusPointsHide() {
        float hideTime = Time.time + bonusPointsHideTime;
        while(hideTime > Time.time) {
            yield return new WaitForEndOfFrame();
        }
        bonusPointValueTxt.text = string.Empty;
    }

	//disables drift point tracking
	public void ToggleDriftSupport() {
		// Scoring resumes only when FindPoweredWheels runs again and re-enables the component.
		this.enabled = false;
	}
}
