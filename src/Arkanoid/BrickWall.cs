/*
 * Builds a grid of brick copies around this object's position when the scene starts. Each copy is
 * parented to this object and tinted by its row. Spacing comes from the prefab renderer's bounds
 * plus a gap.
 */
using UnityEngine;

namespace Arkanoid
{
    public class BrickWall : MonoBehaviour
    {
        [SerializeField] private Brick bricksPrefab;

        private void Start()
        {
            PlaceBricks();    
        }
        private void PlaceBricks(int nRows = 5, int nCols = 5, float gap = 0.5f)
        {
            Vector3 brickSize = bricksPrefab.GetComponent<Renderer>().bounds.size;
            for (int i = 0; i < nRows; i++)
            {
                // Rows run downward from the top. With 5 rows, brick height 1 and gap 0.5, the
                // step is 1.5 and the half-span is 3, so row 0 sits 3 above centre and row 4 sits
                // 3 below.
                float posY = transform.position.y - (i) * (brickSize.y + gap) + ((nRows-1) * (brickSize.y + gap)) / 2;
                for (int j = 0; j < nCols; j++)
                {
                    // Columns use the same math from left to right, so with an odd column count
                    // the middle column lands on this object's x.
                    float posX = transform.position.x + j * (brickSize.x + gap) - ((nCols-1) * (brickSize.x + gap)) / 2;

                    Brick brick = Instantiate(bricksPrefab);
                    ChangeColor(brick.GetComponent<SpriteRenderer>(), i);
                    brick.transform.SetParent(transform);
                    brick.transform.position = new Vector3(posX, posY, 0);
                }
            }
        }
        public void ChangeColor(SpriteRenderer renderer, int num)
        {
            var color = Color.white;
            // Only row indices 0 to 4 get a colour; any other index, as with more than five rows,
            // stays white.
            switch (num)
            {
                case 0:
                    color = Color.red;
                    break;
                case 1:
                    color = Color.Lerp(Color.red, Color.yellow, 0.5f);
                    break;
                case 2:
                    color = Color.yellow;
                    break;
                case 3:
                    color = Color.blue;
                    break;
                case 4:
                    color = Color.magenta;
                    break;
            }
            renderer.color = color;
            
        }

    }
}
