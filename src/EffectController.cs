using UnityEngine;

public class EffectController : MonoBehaviour
{
    public float TimeLife;
	// Update is called once per frame
	void Update ()
    {
		// A TimeLife of zero or less destroys the object on its first frame.
		if(TimeLife > 0)
        {
            TimeLife -= Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
