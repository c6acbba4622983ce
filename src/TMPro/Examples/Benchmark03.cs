/*
 * Start creates NumberOfNPC objects at the origin, each showing a yellow "@" centered at font size
 * 96.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 :  MonoBehaviour
    {
        public int SpawnType = 0;
        public Font TheFont;
        public int NumberOfNPC = 12;


        void Awake()
        {
        }

        void Start()
        {
            // Create new GO with TextMesh component.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // SpawnType 0 uses a TextMeshPro component. Any other value uses the legacy
                // TextMesh, which needs TheFont assigned, because the font's material is copied
                // onto the renderer.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0); // Set GO position.

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0); // Set GO position.

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // TextMesh requires a MeshRenderer, so AddComponent adds one and
                    // GetComponent<Renderer> finds it.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }

    }
}
