/*
 * Letterboxes or pillarboxes the camera to ratiow:ratioh every frame, in edit mode too. For 16:9
 * on a 4:3 screen div is 1.333/1.778 = 0.75, giving a full-width rect 0.75 high at y 0.125; on a
 * wider screen width becomes 1/div, centred by x.
 */
using UnityEngine;

[ExecuteInEditMode]
public class camerafix : MonoBehaviour {
    public float camerasize;
    public float ratiow = 16;
    public float ratioh = 9;
    public float rwidth = 800;
    public float rheight = 600;

    void Start()
    {

    }
    void changeratio()
    {
        float mul = ratiow / ratioh;
        float curratio = (float)Screen.width / (float)Screen.height;

        float div = curratio / mul;
        Camera mcam = GetComponent<Camera>();
        if (div < 1)
        {
            Rect r = mcam.rect;            
            r.width = 1;
            r.height = div;
            r.x = 0;
            r.y = (1f - div) / 2f;
            mcam.rect = r;
        }
        else
        {            
            float diff = 1f / div;
            Rect r = mcam.rect;
            r.width = diff;
            r.height = 1;
            r.x = (1f - diff) / 2f;
            r.y = 0;
            mcam.rect = r;
        }
    }
    // Update is called once per frame
    void Update()
    {
        Camera mcam = GetComponent<Camera>();
        mcam.orthographicSize = camerasize;
        changeratio();
    }
}
