using UnityEngine;
using ParkingGame.Statistics.Variants;
using ParkingGame.Cameras;

/// <summary>
/// Входить в компонент кнопки - переключает активность кнопки с вариантами
/// выбор варианта бросать привановым интом. 
/// Имя ивента То ног сэйвить варианты и с какими скритп по имени объекта в плюйплеер префс привязан
/// </summary>
public class Variants : ButtonCommand
{	
	public GameObject[] ButtonVariants;

	public SceneType sceneType;

	int index=0;

	public void SetVariantEnable (int VariantIndex, SceneType type)
	{
		// An index past the end is set to the last slot.
		if (VariantIndex >= ButtonVariants.Length)
				VariantIndex = ButtonVariants.Length - 1;

		for (int i = 0; i < ButtonVariants.Length; i++) {
			if (VariantIndex == i) {
				ButtonVariants [i].SetActive (true);
							
				if (ButtonVariants [i].GetComponent<GameObjectAnimation> () != null)
					GetComponent<Button> ().gameObjectAnimation = ButtonVariants [i].GetComponent<GameObjectAnimation> ();

				SendData (i);
			} else {
				ButtonVariants [i].SetActive (false);
			}
		}

		sceneType = type;

	}

	public void SendData (int variantIndex)
	{
		index = variantIndex;
	}

	public void SaveVariant (SceneType type)
	{
		// The key is the object name plus the scene type, so objects sharing a name share the
		// saved variant.
		PlayerPrefs.SetInt(this.gameObject.name+type, index);
	}

	public void LoadVariant (SceneType type)
	{
		// A variant never saved loads as 0.
		index = PlayerPrefs.GetInt(this.gameObject.name+type);

		SetVariantEnable (index, type);
	}

	protected override void HandlePressed (Button button)
	{
		base.HandlePressed (button);

		SendVariantDataToServer (sceneType, this.gameObject.name, index);
	}

	public void SendVariantDataToServer (SceneType type, string expName, int varInt)
	{
		// The logged text holds button name, scene and variant index, so analytics reads depend on
		// this exact format.
		PluginManager.LogEvent ("Button Name: " + expName + " On Scene: " + type.ToString () + " Variant number: " + varInt.ToString ());
	}
}
