// A plain stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UI2DSprite, UITexture, UIAtlas).
using UnityEngine;

/// <summary>Base of the things that hold an alpha: the widgets and the panel.</summary>
public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
}

/// <summary>A widget's drawing state kept as plain values; nothing is drawn.</summary>
public class UIWidget : UIRect {
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected Texture mTexture;

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	/// <summary>The alpha of the colour: setting it changes color.a and reading color.a gives it back.</summary>
	public override float alpha {
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width {
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height {
		get { return mHeight; }
		set { mHeight = value; }
	}

	public virtual Texture mainTexture {
		get { return mTexture; }
		set { mTexture = value; }
	}
}

/// <summary>A text widget: the text shown and its size.</summary>
public class UILabel : UIWidget {
	[SerializeField] protected string mText = "";
	[SerializeField] protected int mFontSize = 16;

	public string text {
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int fontSize {
		get { return mFontSize; }
		set { mFontSize = value; }
	}
}

/// <summary>What the sprite-like widgets share: how much of the picture is filled.</summary>
public abstract class UIBasicSprite : UIWidget {
	[SerializeField] protected float mFillAmount = 1f;

	/// <summary>The filled part, from 0 to 1.</summary>
	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

/// <summary>A sprite taken by name from an atlas.</summary>
public class UISprite : UIBasicSprite {
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName;

	public UIAtlas atlas {
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName {
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

/// <summary>A widget showing a Unity Sprite.</summary>
public class UI2DSprite : UIBasicSprite {
	[SerializeField] protected Sprite mSprite;

	public Sprite sprite2D {
		get { return mSprite; }
		set { mSprite = value; }
	}
}

/// <summary>A widget showing a texture through a UV rectangle.</summary>
public class UITexture : UIBasicSprite {
	[SerializeField] protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Rect uvRect {
		get { return mRect; }
		set { mRect = value; }
	}
}

/// <summary>A sprite atlas; only referenced, never read.</summary>
public class UIAtlas : MonoBehaviour {
}
