/*
 * Draws a flat bar quad every frame, in edit mode as well, whose filled width follows value
 * between minValue and maxValue. The mesh is rebuilt from four reused vertices and drawn with
 * Graphics.DrawMesh at the object's position plus positionOffset. The sprite's texture is supplied
 * through a MaterialPropertyBlock, so the shared material asset is not changed.
 */
using UnityEngine;
using UnityEngine.Rendering;

[ExecuteInEditMode]
public class HealthBar : MonoBehaviour
{
    private Vector3[] verts;
    private int[] triangles;
    private Vector2[] uvs;

    private MaterialPropertyBlock mpb;
    private Mesh barMesh;

    public float value = 0.5f;
    public float minValue;
    public float maxValue = 1f;

    public float width = 1f;
    public float height = 0.25f;

    [SerializeField]
    private bool cameraFacing;
    [SerializeField]
    private Sprite imageSprite;
    [SerializeField]
    private Material material;

    [SerializeField]
    private Vector3 positionOffset;
    [SerializeField]
    private Vector3 rotation;

    // called first
    private void Start()
    {
        if(!barMesh)
        {
            barMesh = new Mesh();
        }

        verts = new Vector3[4];
        // Two triangles cover the four corners: 0 and 1 form the left edge, and 2 and 3 form the
        // right edge at the fill point.
        triangles = new int[] { 3, 1, 0, 0, 2, 3 };
        uvs = new Vector2[4];
    }

    // called second
    void Update()
    {
        if(!material || !imageSprite)
        {
            return;
        }

        if(mpb == null)
        {
            mpb = new MaterialPropertyBlock();
        }

        if(cameraFacing)
        {
            rotation = Quaternion.LookRotation(Camera.main.transform.forward, Vector3.up).eulerAngles;
        }

        // Clamping first keeps the fill between empty and full even if value was set outside the
        // range.
        value = Mathf.Clamp(value, minValue, maxValue);

        Matrix4x4 matrix = Matrix4x4.TRS(this.transform.position + positionOffset, Quaternion.Euler(rotation), Vector3.one);

        UpdateBarMesh();

        mpb.SetTexture("_MainTex", imageSprite.texture);
        Graphics.DrawMesh(barMesh, matrix, material, 0, null, 0, mpb);
    }

    private void UpdateBarMesh()
    {
        float lerpValue = Mathf.InverseLerp(this.minValue, this.maxValue, this.value);

        verts[0].x = -width/2f;
        verts[0].y = height/2f;
        uvs[0].x = 0;
        uvs[0].y = 1;

        verts[1].x = verts[0].x;
        verts[1].y = -verts[0].y;
        uvs[1].x = 0;
        uvs[1].y = 0;

        // With width 1, minValue 0, maxValue 1 and value 0.25, lerpValue is 0.25 and the right
        // edge sits at -0.5 + 0.25 = -0.25. The UV x matches this, so the texture is cropped
        // rather than squeezed.
        verts[2].x = verts[0].x + width * lerpValue;
        verts[2].y = verts[0].y;
        uvs[2].x = lerpValue;
        uvs[2].y = 1;

        verts[3].x = verts[1].x + width * lerpValue;
        verts[3].y = verts[1].y;
        uvs[3].x = lerpValue;
        uvs[3].y = 0;

        barMesh.vertices = verts;
        barMesh.triangles = triangles;
        barMesh.uv = uvs;
        barMesh.RecalculateNormals();
    }


    // frees the runtime mesh, which is not freed with the component
    private void OnDestroy()
    {
        if(barMesh)
        {
            DestroyImmediate(barMesh);
        }
    }

    // used to draw a wireframe bounding box
    private void OnDrawGizmosSelected()
    {
        Matrix4x4 matrix = Matrix4x4.TRS(this.transform.position + positionOffset, Quaternion.Euler(rotation), Vector3.one);
        Gizmos.matrix = matrix;
        Gizmos.color = new Color(1f, 0.92f, 0.02f, 0.33f);
        Gizmos.DrawWireCube(Vector3.zero, new Vector3(width, height, 0));
    }
}
