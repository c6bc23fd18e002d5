/*
 * Holds one constant string, a folder path that ends in Resources.
 */
using UnityEngine;


public class  SA_Config {

	public const string SettingsPath = "Extensions/StansAssetsConfig/Resources";

}
