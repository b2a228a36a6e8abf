/*
 * Gives SpriteMaterial to each SpriteMeshInstance without a shared material, searching all
 * GameObjects Resources reports, inactive ones included, and printing each name with the
 * component; without SpriteMaterial it does nothing.
 */
using UnityEngine;
using Anima2D;

public class SpriteMeshFixer : MonoBehaviour
{
    public Material SpriteMaterial;

    public void FixPurpleSpriteMesh()
    {
        if (SpriteMaterial != null)
        {
            var objs = Resources.FindObjectsOfTypeAll<GameObject>();
            foreach (var temp in objs)
                if (temp.GetComponent<SpriteMeshInstance>())
                {
                    if (temp.GetComponent<SpriteMeshInstance>().sharedMaterial == null)
                        temp.GetComponent<SpriteMeshInstance>().sharedMaterial = SpriteMaterial;
                    print(temp.name);
                }
        }
    }
}
