/*
 * Snaps a ship sprite to the board grid while its dragger parent moves. Start sizes the sprite
 * from shipId and precomputes the snap coordinate of every column and row for both orientations.
 * FixedUpdate picks the snap point under the dragger, or falls back to the dragger or start
 * position when far off the board, and sets edge flags. A click on the parent rotates the ship,
 * and the controller's shuffle event suspends snapping.
 */
using UnityEngine;

public class DraggerChild : MonoBehaviour
{
    public ShipPosController controller;
    public UITexture grid;
    public Transform draggerTransform;
    public int shipId;
    public bool horizontal;    
    /// <summary>
    /// Per-orientation thresholds, as cell indices, compared against the snapped column and row to
    /// set the side flags.
    /// </summary>
    public Vector8 cornerValues;
    public bool leftSide, rightSide, top, bottom, noSub, onDesk;

    private Transform _transform;
    /// <summary>
    /// Row 0 holds snap positions for the horizontal orientation, row 1 for the vertical; one entry
    /// per column or row.
    /// </summary>
    private float[,] locPosX;
    private float[,] locPosY;
    /// <summary>
    /// w and h are the grid texture size; dx and dy are half-cell shifts used while building the
    /// snap tables.
    /// </summary>
    private float w, h, dx, dy;
    private bool shuffle;
    private Dragger dragger;
    /// <summary>
    /// Local position captured in Start, returned to when the ship is dropped off the board while
    /// unlocked.
    /// </summary>
    private Vector3 startPos;
    private float dw, dh;

    private void Start () {
        onDesk = false;
        noSub = true;
        shuffle = false;
        horizontal = true;
        _transform = transform;
        dragger = draggerTransform.GetComponent<Dragger>();
        w = grid.width; h = grid.height;
        dw = w / controller.horizontalCellCount;
        dh = h / controller.verticalCellCount;
        locPosX = new float[2, controller.horizontalCellCount];
        locPosY = new float[2, controller.verticalCellCount];
        startPos = _transform.localPosition;
        // Order matters: both calls read dw and dh, and the grid call fills the arrays allocated
        // above.
        SetShipSize();
        SetShipCoordGrid();
    }

    private void SetShipSize()
    {
        UIWidget widget = _transform.GetComponent<UIWidget>();
        // Length in cells: ids 1–4 give 1, 5–7 give 2, 8–9 give 3, and anything else, including
        // 10, gives 4.
        int length = 4;
        if (shipId < 5) length = 1;
        else
        if (shipId < 8) length = 2;
        else
        if (shipId < 10) length = 3;
        widget.width = (int)(dw * length);
        widget.height = (int)dh;
    }

    void OnEnable()
    {
        Dragger.clicker += Rotate;
        ShipPosController.shuffle += Shuffle;
    }

    void OnDisable()
    {
        Dragger.clicker -= Rotate;
        ShipPosController.shuffle -= Shuffle;
    }

    void Shuffle(bool shf)
    {
        shuffle = shf;
    }

    void Rotate(GameObject obj)
    {
        // Every subscribed ship receives each click; only a click on this ship's own parent
        // rotates it.
        if (obj == _transform.parent.gameObject)
        {
            if (horizontal)
                _transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
            else
                _transform.localRotation = Quaternion.Euler(Vector3.zero);
            horizontal = !horizontal;
            print("rotated");
        }
    }

    private void SetShipCoordGrid()
    {
        int ha = controller.horizontalCellCount / 2;
        int hv = controller.verticalCellCount / 2;
        int c = controller.horizontalCellCount;
        int r = controller.verticalCellCount;
        
        // Odd-length ships (ids 1–4, 8–9) centre on cells; even-length ones (5–7, 10) shift half a
        // cell so their centre sits on a grid line along the axis they span.
        switch (shipId) {
            case 1:
            case 2:
            case 3:
            case 4:
                // With multX and 10 columns 30 wide: ha is 5 and dx 15, so column 0 snaps to −150
                // + 15 = −135 and column 9 to 135.
                dx = controller.multX ? dw / 2 : 0f;
                dy = controller.multY ? 0f : -dh / 2;
                for (int x = 0; x < c; x++)
                {
                    locPosX[0, x] = (x - ha) * dw + dx;
                    locPosX[1, x] = (x - ha) * dw + dx; //X axis
                }
                for (int y = 0; y < r; y++)
                {
                    locPosY[0, y] = (y - hv) * dh + dh / 2 + dy;
                    locPosY[1, y] = (y - hv) * dh + dh / 2 + dy; //Y axis
                }
                cornerValues = new Vector8(0f, c - 1, 1f, c - 1, r - 1, 0, r - 1, 1f);
                break;
            case 5:
            case 6:
            case 7:
                dx = controller.multX ? dw / 2 : 0f;
                dy = controller.multY ? 0f : -dh / 2;
                for (int x = 0; x < c; x++)
                {
                    locPosX[0, x] = (x - ha) * dw - dw/2 + dx;
                    locPosX[1, x] = (x - ha) * dw + dx;
                }
                for (int y = 0; y < r; y++)
                {
                    locPosY[0, y] = (y - hv) * dh + dh / 2 + dy;
                    locPosY[1, y] = (y - hv)  * dh + dy;
                }
                // Copying the neighbour keeps a two-cell ship from hanging past the first column
                // or row: a drop there snaps one cell inward.
                locPosX[0, 0] = locPosX[0, 1];
                locPosY[1, 0] = locPosY[1, 1];
                cornerValues = new Vector8(1f, c - 1, 1f, c - 1, r - 1, 0, r - 1, 2f);                
                break;
            case 8:
            case 9:
                dx = controller.multX ? dw / 2 : 0f;
                dy = controller.multY ? 0f : -dh / 2;
                for (int x = 0; x < c; x++)
                {
                    locPosX[0, x] = (x - ha) * dw + dx;
                    locPosX[1, x] = (x - ha) * dw + dx;
                }
                for (int y = 0; y < r; y++)
                {
                    locPosY[0, y] = (y - hv) * dh + dh / 2 + dy;
                    locPosY[1, y] = (y - hv) * dh + dh / 2 + dy;
                }
                locPosX[0, 0] = locPosX[0, 1];
                locPosX[0, c - 1] = locPosX[0, c - 2];
                locPosY[1, 0] = locPosY[1, 1];
                locPosY[1, r - 1] = locPosY[1, r - 2];
                cornerValues = new Vector8(1f, c - 2, 1f, c - 1, r - 1, 0, r - 1, 2f);
                break;
            case 10:
                dx = controller.multX ? dw / 2 : 0f;
                dy = controller.multY ? 0f : -dh / 2;
                for (int x = 0; x < c; x++)
                {
                    locPosX[0, x] = (x - ha) * dw - dw / 2 + dx;
                    locPosX[1, x] = (x - ha) * dw + dx;
                }
                for (int y = 0; y < r; y++)
                {
                    locPosY[0, y] = (y - hv) * dh + dh / 2 + dy;
                    locPosY[1, y] = (y - hv) * dh + dy;
                }
                // A four-cell ship centred on a line spans two cells below its index and one
                // above, so the two lowest entries and the highest entry are clamped inward.
                locPosX[0, 0] = locPosX[0, 1] = locPosX[0, 2];
                locPosX[0, c - 1] = locPosX[0, c - 2];
                locPosY[1, 0] = locPosY[1, 1] = locPosY[1, 2];
                locPosY[1, r - 1] = locPosY[1, r - 2];
                cornerValues = new Vector8(2f, c - 2, 1f, c - 1, r - 1, 0, r - 1, 3f);
                break;
        }
        // Reset after building, so the dx and dy additions in FixedUpdate contribute zero.
        dx = dy = 0f;
    }

    private void FixedUpdate()
    {
        if (!shuffle)
        {            
            float x = 0f, y = 0f;
            int ax = 0, ay = 0;
            if (horizontal)
            {
                // Scans from the last column down for the first snap value at or left of the
                // dragger; x is assigned before the test, so a dragger left of column 0 still ends
                // at column 0 with ax 0.
                for (int i = controller.horizontalCellCount - 1; i > -1; i--)
                {
                    x = locPosX[0, i] + dx;
                    if (draggerTransform.localPosition.x >= locPosX[0, i])
                    {
                        ax = i;
                        break;
                    }
                }
                for (int i = controller.verticalCellCount - 1; i > -1; i--)
                {
                    y = locPosY[0, i] + dy;
                    if (draggerTransform.localPosition.y >= locPosY[0, i])
                    {
                        ay = i;
                        break;
                    }
                }
                // On-board test with margins of five cells left, below and above, but only one
                // cell right of the last snap value.
                if (draggerTransform.localPosition.x > locPosX[0, 0] - 5 * dw &&
                    draggerTransform.localPosition.x < locPosX[0, controller.horizontalCellCount - 1] + dw &&
                    draggerTransform.localPosition.y > locPosY[0, 0] - 5 * dh &&
                    draggerTransform.localPosition.y < locPosY[0, controller.verticalCellCount - 1] + 5*dh) noSub = false;
                else { 
                    // Off the board: a locked dragger is followed exactly, otherwise the ship goes
                    // back to its start position.
                    if (dragger.locked) { x = draggerTransform.localPosition.x; y = draggerTransform.localPosition.y; }
                    else { x = startPos.x; y = startPos.y; }
                    noSub = true;
                }

                // Indices are compared with the thresholds truncated to int; horizontally, columns
                // drive left and right, rows drive top and bottom.
                leftSide = ax <= (int)cornerValues.x1;
                rightSide = ax >= (int)cornerValues.x2;
                top = ay >= (int)cornerValues.y1;
                bottom = ay <= (int)cornerValues.y2;
            }
            else
            {
                for (int i = controller.horizontalCellCount - 1; i > -1; i--)
                {
                    x = locPosX[1, i] + dx;
                    if (draggerTransform.localPosition.x >= locPosX[1, i])
                    {
                        ax = i;
                        break;
                    }
                }

                for (int i = controller.verticalCellCount - 1; i > -1; i--)
                {
                    y = locPosY[1, i] + dy;
                    if (draggerTransform.localPosition.y >= locPosY[1, i])
                    {
                        ay = i;
                        break;
                    }
                }

                if (draggerTransform.localPosition.x > locPosX[1, 0] - 5 * dw &&
                    draggerTransform.localPosition.x < locPosX[1, controller.horizontalCellCount - 1] + dw &&
                    draggerTransform.localPosition.y > locPosY[1, 0] - 5 * dh &&
                    draggerTransform.localPosition.y < locPosY[1, controller.verticalCellCount-1] + 5 * dh) noSub = false;
                else {
                    if (dragger.locked) { x = draggerTransform.localPosition.x; y = draggerTransform.localPosition.y; }
                    else { x = startPos.x; y = startPos.y;
                        // Rotate toggles and horizontal is false here, so this resets rotation to
                        // zero and restores horizontal before the ship returns to startPos.
                        Rotate(_transform.parent.gameObject);
                    }
                    noSub = true;
                }

                // The sprite is turned 90°, so the column index now drives top and bottom and the
                // row index drives the sides.
                top = ax < (int)cornerValues.x3;
                bottom = ax >= (int)cornerValues.x4;
                rightSide = ay >= (int)cornerValues.y3;
                leftSide = ay < (int)cornerValues.y4;
            }           

            _transform.localPosition = new Vector3(x, y, 0);
            // A locked dragger always leaves noSub true, even after a successful snap.
            if (dragger.locked) noSub = true;
        }
    }
}
