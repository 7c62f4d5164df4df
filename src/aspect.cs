/*
 * Forces the main camera to a 16:9 aspect, in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class aspect : MonoBehaviour
{
    private void Start() {
        Camera.main.aspect = 16f/9f;
    }
}
