/*
 * In Awake, picks the transition fade-out color from the current level, with levels 1 to 3 mapped
 * to three epochs. Any other level keeps the value set in the inspector.
 */
using UnityEngine;

public class ColorModeSetter : MonoBehaviour 
{
	public backStartExit bse;

	void Awake()
	{
		switch (AppInfo.GetLevel())
		{
		case 1:
			{
				bse.colorModeOutro = ColorMode.Ancient;
				break;
			}
		case 2:
			{
				bse.colorModeOutro = ColorMode.Medieval;
				break;
			}
		case 3:
			{
				bse.colorModeOutro = ColorMode.Modern;
				break;
			}
		default:
			break;
		}
	}
}
