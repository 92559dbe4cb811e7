using UnityEngine;
 
public class LookAt : MonoBehaviour {
 
    // Update is called once per frame
    void LateUpdate(){        
        // Matches the main camera's facing every frame, after movement, so this object always
        // faces the view.
        transform.forward = Camera.main.transform.forward;
    }
}
