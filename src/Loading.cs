/*
 * Intermediate scene that loads whatever scene is named in the static Levelname, or Menu when none
 * was set.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
 
    public static string Levelname;
 
 
    void Start()
    {
        if (Levelname == null)
            Application.LoadLevel("Menu");
        else
            Application.LoadLevel(Levelname);
 
    }

        void Update()
    {
    }
}
