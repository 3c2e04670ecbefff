/*
 * Builds the full DriftScene and checks the camera type, relative position and anchor depth that
 * CameraSettingsManager ends up with as the view button, a CameraButtonSwitch and its own setters
 * change the view. AssertView compares all three after each step; the expected anchor z values are
 * 0.5 for the cabin, 0 for the bonnet, -3 for the centre and -6 for the outside back view.
 */
using ParkingGame.Cameras;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
	/// <summary>
	/// A field initializer, so each test, with its own instance, builds a fresh scene.
	/// </summary>
	DriftScene scene = DriftScene.Build();

	CameraSettingsManager cameras
	{
		get { return scene.cameras; }
	}

	void AssertView(CameraType type, RelativeCameraPosition position, float anchorZ)
	{
		Assert.Equal(type, cameras.CurrentCamType);
		Assert.Equal(position, cameras.CurrentCameraPosition);
		Assert.Equal(anchorZ, cameras.transform.position.z);
	}

	[Fact]
	public void ToggleViewMovesToTheNextViewAndItsAnchor()
	{
		Frames(2);
		DriftScene.Tap(scene.viewButton);
		AssertView(CameraType.Cabin, RelativeCameraPosition.Back, 0.5f);
		DriftScene.Tap(scene.viewButton);
		AssertView(CameraType.Outside, RelativeCameraPosition.Bonnet, 0);
		DriftScene.Tap(scene.viewButton);
		AssertView(CameraType.Outside, RelativeCameraPosition.Back, -6);
		// From Outside/Back a tap goes on to Cabin (as the next test shows), but from the free
		// position it is expected to land on Outside/Back.
		cameras.SetCameraPosition(RelativeCameraPosition.Free);
		DriftScene.Tap(scene.viewButton);
		AssertView(CameraType.Outside, RelativeCameraPosition.Back, -6);
	}

	[Fact]
	public void NewVehicleResetsTheViewToOutsideBack()
	{
		Frames(2);
		DriftScene.Tap(scene.viewButton);
		scene.manager.RestartGame();
		Frames(2);
		AssertView(CameraType.Outside, RelativeCameraPosition.Back, -6);
		DriftScene.Tap(scene.viewButton);
		Assert.Equal(CameraType.Cabin, cameras.CurrentCamType);
	}

	[Fact]
	public void CameraButtonSwitchTapsBetweenCabinAndOutsideViews()
	{
		CameraButtonSwitch button = new GameObject("CameraSwitch").AddComponent<CameraButtonSwitch>();
		Frames(2);
		cameras.ChangeCameraType(CameraType.Cabin);
		DriftScene.Tap(button);
		AssertView(CameraType.Outside, RelativeCameraPosition.Back, -6);
		DriftScene.Tap(button);
		AssertView(CameraType.Cabin, RelativeCameraPosition.Back, 0.5f);
		// The outside position is changed while in the cabin; switching out is then expected to
		// give Center at -3, not Bonnet.
		cameras.SetOutsideCameraPosition(RelativeCameraPosition.Bonnet);
		DriftScene.Tap(button);
		AssertView(CameraType.Outside, RelativeCameraPosition.Center, -3);

		// CameraTypes takes the position first and the type second and is expected to give both
		// back unchanged.
		CameraTypes view = new CameraTypes(cameras.CurrentCameraPosition, cameras.CurrentCamType);
		Assert.Equal(RelativeCameraPosition.Center, view.Position);
		Assert.Equal(CameraType.Outside, view.Type);
	}
}
