/*
 * Sizes and tints a widget around one ship during placement. Trigger callbacks count the touching
 * colliders, and FixedUpdate swaps between the right and wrong colour and depth only when the
 * overlap state flips. Sizes are measured in grid cells, taken from the grid widget and the
 * controller's cell counts. Each fixed step, one cell is trimmed off any side or end the ship
 * flags as an edge. Trimming shifts the widget and the collider offset by half a cell in opposite
 * directions, so the collider's centre stays put. A random-button event or the ship's noSub flag
 * hides it.
 */
using UnityEngine;

public class ShipSubScript : MonoBehaviour
{
	public EpochType			epoch;


	public ShipPosController 	controller;
	public DraggerChild			ship;
	public UIWidget				grid;
	public int					grade = 1;
	public bool					inCollision;
	public ShipSubProperties	antiqueColors;
	public ShipSubProperties	medievalColors;
	public ShipSubProperties	modernColors;

	public bool 				isVisible;


	private ShipSubProperties 	currentColors;
	private UIWidget			_widget;
	private Transform			_widgetTransform;
	private BoxCollider2D 		_col;

	private int 				defaultDepth;

	int collisionsCount = 0;

	float cellHeight;
	float cellWidth;

	/// <summary>
	/// Colours are chosen in Awake so currentColors exists before Start applies the right colour.
	/// </summary>
	void Awake ()
	{
		switch (epoch)
		{
		case EpochType.Antique:
			currentColors = antiqueColors;
			break;

		case EpochType.Medieval:
			currentColors = medievalColors;
			break;
		
		case EpochType.Modern:
			currentColors = modernColors;
			break;
		}
	}

	void Start ()
	{
		_widget = GetComponent<UIWidget> ();
		_widgetTransform = transform;
		_col = GetComponent<BoxCollider2D>();
		collisionsCount = 0;

		defaultDepth = _widget.depth;

		isVisible = false;
		inCollision = false;

		// For example, a 540-wide grid with 9 columns gives cells 60 wide.
		cellWidth = grid.width / controller.horizontalCellCount;
		cellHeight = grid.height / controller.verticalCellCount;

		// The collider spans grade+0.5 cells in one direction and 1.5 cells in the other; grade 2
		// with 60 by 60 cells gives 150 by 90.
		_col.size = new Vector3 ((grade + 0.5f) * cellWidth, 1.5f * cellHeight, 1f);

		SetNormalWidth ();
		SetNormalHeight ();

		SetRightColor ();
		SetRightDepth ();
	}

	void OnEnable()
	{
		GameEventManager.randomButClick += Hide;
	}

	void OnDisable()
	{
		GameEventManager.randomButClick -= Hide;
	}
	
	/// <summary>
	/// Counts each entering trigger, so collisionsCount is the number of overlapping colliders.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		if (col != null)
		{
			collisionsCount++;
		}
	}
	
	void OnTriggerExit2D(Collider2D col) {
		if (col != null)
		{
			collisionsCount--;
		}
	}

	void FixedUpdate ()
	{
		if (collisionsCount > 0)
		{
			// The flag makes the colour and depth switch only once per change of state, not every
			// step.
			if (!inCollision)
			{
				SetWrongColor ();
				SetWrongDepth ();

				inCollision = true;
			}
		}else{
			if (inCollision)
			{
				SetRightColor ();
				SetRightDepth ();

				inCollision = false;
			}
		}

		
		if (ship.leftSide)
		{
			SetLeftWidth ();
		}else if (ship.rightSide){
			SetRightWidth ();
		}else{
			SetNormalWidth ();
		}

		if (ship.top)
		{
			SetTopHeight ();
		}else if (ship.bottom){
			SetBottomHeight ();
		}else{
			SetNormalHeight ();
		}

		// Hide also sets noSub, so after a hide this stays on the hidden branch until something
		// else clears the flag.
		if (ship.noSub)
		{
			Hide ();
		}else{
			Show ();
		}
	}

	void SetNormalWidth ()
	{
		// The widget spans grade+2 cells along the ship, using cell height when the ship is not
		// horizontal; grade 3 horizontal with 60 px cells is 300 wide. Centring the widget and
		// collider undoes any earlier edge shift.
		_widget.width = (int)((grade + 2f) * (!ship.horizontal? cellHeight : cellWidth));
		
		_widgetTransform.localPosition = new Vector3(0, _widgetTransform.localPosition.y, 0);
		_col.offset = new Vector2(0, _col.offset.y);
	}
	
	void SetLeftWidth ()
	{
		// One cell shorter. The widget moves half a cell right and the collider offset half a cell
		// left, so the collider's centre stays where it was.
		_widget.width = (int)((grade + 1f) * (!ship.horizontal? cellHeight : cellWidth));
		
		_widgetTransform.localPosition = new Vector3((!ship.horizontal? cellHeight : cellWidth)/2, _widgetTransform.localPosition.y, 0);
		_col.offset = new Vector2(0 - (!ship.horizontal? cellHeight : cellWidth)/2, _col.offset.y);
	}
	
	void SetRightWidth ()
	{
		// Mirror of the left case: the widget moves half a cell left and the offset half a cell
		// right.
		_widget.width = (int)((grade + 1f) * (!ship.horizontal? cellHeight : cellWidth));
		
		_widgetTransform.localPosition = new Vector3 (0 - (!ship.horizontal? cellHeight : cellWidth)/2, _widgetTransform.localPosition.y, 0);
		_col.offset = new Vector2((!ship.horizontal? cellHeight : cellWidth)/2, _col.offset.y);
	}

	void SetNormalHeight ()
	{
		// Across the ship the widget is three cells, using cell width when the ship is not
		// horizontal.
		_widget.height = (int)(3f * (!ship.horizontal? cellWidth : cellHeight));
		
		_widgetTransform.localPosition = new Vector3(_widgetTransform.localPosition.x, 0, 0);
		_col.offset = new Vector2(_col.offset.x, 0);
	}
	
	void SetTopHeight ()
	{
		// Two cells; the widget moves half a cell down while the collider offset moves up to
		// match.
		_widget.height = (int)(2f * (!ship.horizontal? cellWidth : cellHeight));
		
		_widgetTransform.localPosition = new Vector3(_widgetTransform.localPosition.x, 0 - (!ship.horizontal? cellWidth : cellHeight)/2, 0);
		_col.offset = new Vector2(_col.offset.x, (!ship.horizontal? cellWidth : cellHeight)/2);
	}
	
	void SetBottomHeight ()
	{
		_widget.height = (int)(2f * (!ship.horizontal? cellWidth : cellHeight));
		
		_widgetTransform.localPosition = new Vector3(_widgetTransform.localPosition.x, (!ship.horizontal? cellWidth : cellHeight)/2, 0);
		_col.offset = new Vector2(_col.offset.x, 0 - (!ship.horizontal? cellWidth : cellHeight)/2);
	}

	void SetRightColor()
	{
		_widget.color = currentColors.rightColor;
	}

	void SetWrongColor()
	{
		_widget.color = currentColors.wrongColor;
	}

	/// <summary>
	/// Normally the widget sits one below its authored depth; an overlap restores the authored
	/// depth so it draws above neighbours.
	/// </summary>
	void SetRightDepth()
	{
		_widget.depth = defaultDepth - 1;
	}
	
	void SetWrongDepth()
	{
		_widget.depth = defaultDepth;
	}

	void Show()
	{
		isVisible = true;
		_widget.alpha = 1f;
	}

	void Hide ()
	{
		isVisible = false;
		// Setting noSub keeps the next FixedUpdate from calling Show again.
		ship.noSub = true;
		_widget.alpha = 0f;
	}

}
