/*
 * Scales the camera far clip plane, and optionally the global LOD bias, toward a smoothed FPS
 * reading from PMFPS. A coroutine takes a first FPS sample half a second after Start, a game start
 * or a restart, and clears notInitialized. Update then changes the values only while FPS is
 * outside the Min/Max band. A game finish pauses the adjustment until the next start or restart.
 */
using UnityEngine;
using System.Collections;
using ParkingGame.Gameplay;
using System.Collections.Generic;


public class ChangeCameraDistanceRealtime : MonoBehaviour
{
    public float MinFPSThreshold;
    public float MaxFPSThreshold;
    public float MinDistance;
    public float MaxDistance;
    public float SpeedFactor;
    public float MinLODBias;
    public float MaxLODBias;
    public float BiasStep;

    public bool biasChangeEnabled;

    private Camera camera;
    private float distanceOffset;
    private float bias;
    private float distFactor;
    private float baseFPS;
    private bool notInitialized = true;

    void Start()
    {
	camera = GetComponent<Camera>();
	distanceOffset = 0;
	bias = MaxLODBias;
	PMFPS.Instance.Reset();

	// The half-second wait lets PMFPS, just reset, gather frames before baseFPS is sampled.
	StartCoroutine(SetInit());
	ParkingGame.Gameplay.GameManager.Instance.GameFinished += GameManager_Instance_GameFinished;
	ParkingGame.Gameplay.GameManager.Instance.GameStarted += GameManager_Instance_GameStarted;
	ParkingGame.Gameplay.GameManager.Instance.GameRestart += GameManager_Instance_GameRestart;

    }

    void OnDestroy ()
    {
	if (ParkingGame.Gameplay.GameManager.Instance != null)
	{
	    ParkingGame.Gameplay.GameManager.Instance.GameFinished -= GameManager_Instance_GameFinished;
	    ParkingGame.Gameplay.GameManager.Instance.GameStarted -= GameManager_Instance_GameStarted;
	    ParkingGame.Gameplay.GameManager.Instance.GameRestart -= GameManager_Instance_GameRestart;
	}
    }

    void GameManager_Instance_GameRestart()
    {
	Debug.LogError("GameManager_Instance_GameRestart");
	// Pauses Update until SetInit takes a fresh sample for the new run.
	notInitialized = true;
	StartCoroutine(SetInit());
    }

    void GameManager_Instance_GameStarted()
    {
	Debug.LogError("GameManager_Instance_GameStarted");
	notInitialized = true;
	StartCoroutine(SetInit());
    }

    void GameManager_Instance_GameFinished()
    {
	Debug.LogError("GameManager_Instance_GameFinished");
	// No coroutine is started here, so adjustment stays off until GameStarted or GameRestart.
	notInitialized = true;
    }


    IEnumerator SetInit()
    {
	yield return new WaitForSeconds(0.5f);
	SetInitialDistance();
	notInitialized = false;
    }


    void SetInitialDistance()
    {
	baseFPS = PMFPS.Instance.Fps;
    }

    void Update()
    {
	if (notInitialized)
	    return;

	// baseFPS moves at most 1 per frame, smoothing spikes: baseFPS 30 with PMFPS reading 50 gives
	// 31.
	baseFPS = Mathf.MoveTowards(baseFPS, PMFPS.Instance.Fps, 1);

	//////////уменьшаем график если низкий фпс
	if (baseFPS < MinFPSThreshold)
	{
	    // A factor below 1 shrinks the view: MinFPSThreshold 30 and baseFPS 24 give 0.8.
	    distFactor = baseFPS / MinFPSThreshold;
	}
	///////////увеличиваем график если высокий фпс
	else
	 if (baseFPS > MaxFPSThreshold)
	{
	    // A factor above 1 grows the view: MaxFPSThreshold 50 and baseFPS 60 give 1.2.
	    distFactor = baseFPS /MaxFPSThreshold;
	}
	else
	{
	    // Inside the band neither the clip plane nor the LOD bias changes.
	    return;
	}

	// The target is the current distance times the factor, clamped; far 500 with factor 0.8
	// targets 400, reached in steps of SpeedFactor.
	camera.farClipPlane = Mathf.MoveTowards(camera.farClipPlane,
						    Mathf.Clamp(camera.farClipPlane * distFactor, MinDistance, MaxDistance), SpeedFactor);

	// The LOD bias follows the same factor, clamped to its range and moved at most BiasStep per
	// frame.
	if (biasChangeEnabled)
	    QualitySettings.lodBias = Mathf.MoveTowards(
		QualitySettings.lodBias,
		Mathf.Clamp(QualitySettings.lodBias * distFactor, MinLODBias, MaxLODBias),
		BiasStep
		);

    }


}
