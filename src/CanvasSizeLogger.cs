using UnityEngine;
using UnityEngine.UI;

//didn't end up using this but it could be useful for designers for pause menu position

public class CanvasSizeLogger : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector or Start throws.
    /// </summary>
    public Canvas CanvasUIElement;
    private float CanvasWidth;
    private float CanvasHeight;
    // Start is called before the first frame update
    void Start()
    {        
        // rect size is read once, so later resolution changes are not reflected in the logged
        // values.
        CanvasWidth = CanvasUIElement.GetComponent<RectTransform>().rect.width;
        CanvasHeight = CanvasUIElement.GetComponent<RectTransform>().rect.height;

        Debug.LogFormat("Canvas width:{0} canvas height:{1} ", CanvasWidth, CanvasHeight);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
