using UnityEngine;

public class SiritoriParent : MonoBehaviour {

    public bool HavingChild;    //子を持っているかどうかを管理する

    // Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // While HavingChild is set, it destroys itself in the first frame it has no children left.
        if (HavingChild)
        {
            int i = 0;
            foreach(Transform child in transform)
            {
                i++;
            }

            if (i == 0)
            {
                Destroy(this.gameObject);
            }
            
        }
	}
}
