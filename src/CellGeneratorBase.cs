/*
 * Clones the donor sprite into one cell per grid slot across the rectangle spanned by the corner
 * transforms, then destroys the donor. The Cells property exposes the clones.
 */
using UnityEngine;

public class CellGeneratorBase : MonoBehaviour
{
    public ShipPosController controller;
    public Transform parent;
    public UISprite donor;

    public Transform[] corners = new Transform[4];
    public int prefix;
    private float w;
    private float h;
    private UISprite[,] cells;

    private void Start () {
        // Sized one larger per axis; index 0 is never filled, so cells run from [1,1].
        cells = new UISprite[controller.horizontalCellCount + 1, controller.verticalCellCount + 1];
        BuildCells();
    }

    private void BuildCells()
    {
        w = corners[1].localPosition.x - corners[0].localPosition.x;
        h = corners[3].localPosition.y - corners[0].localPosition.y;
        int cw = (int)(w / controller.horizontalCellCount);
        int ch = (int)(h / controller.verticalCellCount);

        for (int i = 1; i < cells.GetLength(0); i ++) {
            for (int j = 1; j < cells.GetLength(1); j++) {
                UISprite cell = Instantiate(donor);
                cell.transform.parent = parent;
                // Cell centres: with w 300 and 10 columns, cw is 30, so column 1 lands at 30 − 15
                // − 150 = −135.
                cell.transform.localPosition = new Vector3(i * cw - cw / 2f - w/2, j * ch - ch / 2f - h/2, 0f);
                cell.transform.localScale = Vector3.one;
                // With prefix 0, column 3 and row 7 give the name 307.
                cell.name = (prefix + i * 100 + j).ToString();
                cells[i, j] = cell;
            }
        } 
        DestroyObject(donor.gameObject);
    }

    public UISprite[,] Cells { get { return cells; } }   
}
