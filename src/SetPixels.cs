/*
 * Erases patches of a UI image under a held mouse button. Each frame it raycasts from this camera
 * and, on a hit, writes a 10x10 transparent block into the hit Image's texture. It then rebuilds
 * the sprite from the changed texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPixels : MonoBehaviour
{
    /// <summary>
    /// 100 entries fill one 10x10 block.
    /// </summary>
    Color[] cols = new Color[100];
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < cols.Length; i++)
        {
            // Fully transparent white, so painted areas become see-through.
            cols[i] = new Color(1, 1, 1, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos.z = 5;

            RaycastHit hit;

            if (Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(mousePos), out hit))
            {
                Debug.Log(hit.point);
                Texture2D t = hit.transform.GetComponent<Image>().mainTexture as Texture2D;
                // Scales the world hit point to pixel coordinates. For example, a hit at (2, 3)
                // starts the block at pixel (50, 60). The texture must be readable, and the block
                // must fit inside its bounds.
                t.SetPixels((int)(hit.point.x * 25), (int)(hit.point.y * 20), 10, 10, cols);
                t.Apply();

                Rect rec = new Rect(0, 0, t.width, t.height);
                // Builds a new sprite from the whole texture at 100 pixels per unit, centred.
                hit.transform.GetComponent<Image>().sprite = Sprite.Create(t, rec, new Vector2(0.5f, 0.5f), 100);
            }
        }
    }
}
