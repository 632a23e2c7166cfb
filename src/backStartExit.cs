using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

// вещается на фоновый спрайт back в префабе back start exit;
// поэтому эта анимация запустится в каждой сцене
// методы вызываются из скрипта ButtonSwitchScene
public class backStartExit : MonoBehaviour
{
	/// <summary>
	/// The most recently awoken instance, so each scene's own copy replaces the previous one.
	/// </summary>
	public static backStartExit instance;

	// цвет, который используется в этой сцене при появлении
	public ColorMode colorModeIntro;

	// цвет, которым затемняется экран при переходе в следующую сцену
	public ColorMode colorModeOutro;

	public UILabel loadingLabel;

	private UISprite back;
	
	private float	r1	= 0f;
	private float	g1	= 0f;
	private float	b1	= 0f;
	
	private float	r2	= 0f;
	private float	g2	= 0f;
	private float	b2	= 0f;

	void Awake()
	{
		instance = this;
		// Both colours are resolved in Awake, before ColorModeSetter's later changes to
		// colorModeOutro can take effect unless that setter awakes first.
		SetColor(colorModeIntro,	ref r1, ref g1, ref b1);
		SetColor(colorModeOutro,	ref r2, ref g2, ref b2);
		back = GetComponent<UISprite>();
		// Depths 98 and 99 keep the fade sprite and its label above widgets with lower depths.
		back.depth = 98;
		if(loadingLabel != null)
		{
			loadingLabel.depth = 99;
		}
	}

	void Start()
	{
		StartCoroutine(SceneStart());
	}
	
	// преобразуют int в нормальные цвета для back
	private void SetColor(ColorMode mode, ref float r, ref float g, ref float b)
	{
		// Values are on a 0 to 255 scale and are divided by 255 when applied; a mode not listed
		// leaves black.
		switch (mode)
		{
		case ColorMode.Menu:
			{
				r = 0;
				g = 54;
				b = 88;
				
				break;
			}
		case ColorMode.Ancient:
			{
				r = 238;
				g = 201;
				b = 121;
				
				break;
			}
		case ColorMode.Medieval:
			{
				r = 74;
				g = 56;
				b = 46;
				
				break;
			}
		case ColorMode.Modern:
			{
				r = 0;
				g = 54;
				b = 88;
				
				break;
			}
		}
	}

	// запускает затемнение и загрузку сцены sceneName
	public void LoadScene(string sceneName)
	{
		StartCoroutine(SceneLoad(sceneName));
	}

	IEnumerator SceneStart()
	{
		// Alpha steps from 1.0 down to 0.0 in eleven steps of 0.1.
		int i = 10;
		while(i > -1)
		{
			back.color = new Color(r1 / 255f, g1 / 255f, b1 / 255f, i * 0.1f);
			yield return new WaitForSeconds(0.005f * Time.timeScale);
			i--;
		}
	}
	
	IEnumerator SceneLoad(string scene)
	{
		// Alpha steps from 0.1 up to 1.0 in ten steps; the scene loads only after the screen is
		// fully covered.
		int i = 1;
		while(i < 11)
		{
			back.color = new Color(r2 / 255f, g2 / 255f, b2 / 255f, i * 0.1f);
			
			// The loading label appears halfway through, when alpha reaches 0.5.
			if(i == 5 && loadingLabel != null)
			{
				loadingLabel.transform.localScale = new Vector3(1, 1, 1);
			}
			
			yield return new WaitForSeconds(0.005f * Time.timeScale);
			i++;
		}
		SceneManager.LoadScene(scene);
	}
}
