/*
 * Tints the served spring roll by how long it was fried, using GameData.SpringRollFriedLevel as an
 * index into a nine-entry color table built in Start.
 */
using UnityEngine;

public class SpringRollReadyToServe : MonoBehaviour
{
    public Color[] Colors;

    void Start()
    {
        //炸制程度对应的颜色
        Colors = new Color[9];
        Colors[0] = new Color(1f, 1f, 1f, 1f);
        Colors[1] = new Color(1f, 0.94f, 0.75f, 1f);
        Colors[2] = new Color(1f, 0.91f, 0.63f, 1f);
        Colors[3] = new Color(0.97f, 0.84f, 0.42f, 1f);
        Colors[4] = new Color(0.97f, 0.8f, 0.21f, 1f);
        Colors[5] = new Color(0.89f, 0.69f, 0.21f, 1f);
        Colors[6] = new Color(0.83f, 0.61f, 0.03f, 1f);
        Colors[7] = new Color(0.36f, 0.26f, 0.02f, 1f);
        Colors[8] = new Color(0.36f, 0.26f, 0.02f, 1f);
        // The level must be 0 to 8 or the lookup throws. Levels 7 and 8 share the darkest color,
        // and any inspector values in Colors are replaced.
        this.gameObject.GetComponent<SpriteRenderer>().color = Colors[GameData.SpringRollFriedLevel];
    }

    void Update()
    {
    }
}
