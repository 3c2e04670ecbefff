using UnityEngine;
using ParkingGame.Cameras;

namespace ParkingGame.Statistics.Variants
{
	public class VariantsData
	{
		public int Variant
		{
			set;
			get;
		}

		public string VariantName
		{
			set;
			get;
		}

		public string ExperimentName
		{
			set;
			get;
		}

		/// <summary>
		/// Геты значений
		/// </summary>
		/// <returns>Var</returns>
		public int GetVar ()
		{
			return Variant;
		}

		public string GetVarName ()
		{
			return VariantName;
		}

		public string GetExpName ()
		{
			return ExperimentName;
		}

		/// <summary>
		/// Параметры
		/// </summary>
		/// <param name="i">Variant</param>
		/// <param name="VarName">Variant Name</param>
		/// <param name="ExpName">Experimant Name</param>
		public void SetVariantData (int i, string VarName, string ExpName)
		{
			Variant = i;
			VariantName = VarName;
			ExperimentName = ExpName;
		}

		public void SetVariant (int i)
		{
			Variant = i;
		}

		public void SetVariantName (string Varname)
		{
			VariantName = Varname;
		}

		public void SetExperimentName (string ExpName)
		{
			ExperimentName = ExpName;
		}

		/// <summary>
		/// Отправить Вариант
		/// </summary>
		public void SendVariantsData ()
		{
			LogEvent ();
		}

		public void SendVariantsData (SceneType type, string expName, int varInt)
		{
			LogEvent ("Button Name: " + expName + " On Scene: " + type.ToString () + " Variant number: " + varInt.ToString ());
		}


		/// <summary>
		/// Рандомный вариант для теста (от 0 до 1 включ.)
		/// </summary>
		public void RandomVariant ()
		{
			// The upper bound is exclusive for integers, so the result is only 0 or 1.
			SetVariant (Random.Range (0, 2));
		}

		/// <summary>
		/// Рандомный вариант в указанных рамках включающих только минимальное значение. 
		/// т.е. Рандом вернёт значение от минимального до максимального -1
		///	(Пример: SetRandomVariant(0, 6), для вариантов 0,1,2,3,4,5);
		/// </summary>
		public void RandomVariant (int min, int max)
		{
			// Gives min up to max minus 1; for (0, 6) that is 0 to 5.
			SetVariant (Random.Range (min, max));
		}


		/// <summary>
		/// Отправить ивент
		/// </summary>
		private void LogEvent ()
		{
			PluginManager.LogEvent ("Button Clicked: " + ExperimentName + " " + Variant);
		}

		public void LogEvent (string info)
		{
			PluginManager.LogEvent (info);
		}

		public void LogEvent (string varname, string expname, int varint)
		{
			LogEvent (expname + " " + varname + " " + varint);
		}

		private void LogEvent (string ExpName, int Var)
		{
			LogEvent (ExpName + " " + Var);
		}

		/// <summary>
		/// Сейв и лоад варианта
		/// </summary>
		public void SaveVariant ()
		{
			// Keyed by the experiment alone, so a load finds the saved variant.
			PlayerPrefs.SetInt (ExperimentName, Variant);
		}

		public void SaveVariant (SceneType type)
		{
			PlayerPrefs.SetInt (ExperimentName + type.ToString(), Variant);
		}

		public void LoadVariant ()
		{
			// A missing key gives 0.
			Variant = PlayerPrefs.GetInt (ExperimentName);
		}

		public void LoadVariant (SceneType type)
		{
			Variant = PlayerPrefs.GetInt (ExperimentName + type.ToString());
		}
	}
}
