/*
 * Draws a filled five-point polygon as a mesh, with each point's distance from the centre set by
 * one stat level. Awake sets up the renderer's material, colour and sorting, and makes sure a
 * MeshFilter exists. DrawStatusGraph scales five levels by 0.25 into radii. DrawGraph then builds
 * a fan mesh around a centre vertex and hands it to the filter. DrawStatusGraph therefore relies
 * on Awake having run first, because _filter is assigned there.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class StatusGraph : MonoBehaviour
{
    /// <summary>
    /// The number of rim points. The vertex, uv and triangle arrays are all sized from it.
    /// </summary>
    private static readonly int POLYGON_VERTIECS_COUNT = 5;
    
    public Color _fillColor;
    
    private MeshRenderer _renderer;
    private MeshFilter _filter;
    
    private void Awake()
    {
        InitializeUI();
    }

    private void InitializeUI()
    {
        // Turns the object 90 degrees about z, so the rim angles computed in DrawGraph appear
        // shifted by that amount on screen.
        this.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
       
        _renderer = base.gameObject.GetComponent<MeshRenderer>();
        // renderer.material returns this renderer's own material instance, so the shader and
        // colour changes do not touch the shared asset.
        _renderer.material.shader = Shader.Find("GUI/Text Shader");
        _renderer.material.color = _fillColor;
        _renderer.sortingLayerName = "PreEffect";
        _renderer.sortingOrder = 1;

        _filter = base.gameObject.GetComponent<MeshFilter>();
        // Only MeshRenderer is required by the attribute, so the filter is added here when it is
        // absent.
        if (_filter == null) _filter = base.gameObject.AddComponent<MeshFilter>();
    }

    public void DrawStatusGraph(float nMDefLv, float nDefLv, float nHpLv, float nMAtkLv, float nAtkLv)
    {
        // Array order, not parameter order, decides placement: entry k becomes rim vertex k+1. For
        // example, nAtkLv 4 gives radius 1.0 at the first rim angle.
        float[] fSizes = { 0.25f * nAtkLv, 0.25f * nDefLv, 0.25f * nMDefLv, 0.25f * nMAtkLv, 0.25f * nHpLv };

        DrawGraph(fSizes) ;
    }

    private void DrawGraph(float[] fSizes)
    {
        // With five points this is 72 degrees between neighbouring rim vertices.
        float fAngle = 360.0f / POLYGON_VERTIECS_COUNT;
        // Index 0 is the centre and indices 1 to 5 are the rim, hence the extra slot.
        Vector3[] vertices = new Vector3[POLYGON_VERTIECS_COUNT + 1];
        Vector2[] uv = new Vector2[POLYGON_VERTIECS_COUNT + 1];

        vertices[0] = new Vector3(0f, 0f, 0f);
        uv[0] = new Vector2(0.5f, 0.5f);

        float cos = 0;
        float sin = 0;
        for (int i = 1; i < POLYGON_VERTIECS_COUNT + 1; i++)
        {
            cos = (Mathf.Cos(fAngle * i * Mathf.Deg2Rad));
            sin = (Mathf.Sin(fAngle * i * Mathf.Deg2Rad));
            // Rim vertex i sits at angle 72*i degrees on a unit circle, scaled by its radius. A
            // radius of 0 collapses it onto the centre.
            vertices[i] = new Vector3(cos, sin, 0f) * fSizes[i-1];

            uv[i] = Vector2.zero;
        }

        // Builds one triangle per rim edge as (n, 0, n+1): for example (1,0,2) and (2,0,3). The
        // last triangle wraps back as (5,0,1) to close the shape.
        int[] tringles = new int[POLYGON_VERTIECS_COUNT * 3];
        for (int i = 0, n = 1; i < POLYGON_VERTIECS_COUNT; i++, n++)
        {
            tringles[i * 3] = n;
            tringles[i * 3 + 1] = 0;
            if (i < POLYGON_VERTIECS_COUNT - 1)
                tringles[i * 3 + 2] = n + 1;
            else
                tringles[i * 3 + 2] = 1;
        }

        // A fresh mesh is built on every call and replaces the filter's current mesh.
        Mesh mesh = new Mesh();
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = tringles;

        _filter.mesh = mesh;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }
}
