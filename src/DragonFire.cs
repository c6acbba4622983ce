using UnityEngine;

//Controls if the dragon need to produce fire (is a train)
public class DragonFire : MonoBehaviour
{
    public ParticleSystem fire;
    private ObjectsInTrain objectsInTrain;    //Script that checks if the dragon will become a train

    // Use this for initialization
    void Start()
    {
        objectsInTrain = transform.GetComponent<ObjectsInTrain>();
    }

    // Update is called once per frame
    void Update()
    {

        //Will produce fire
        if (fire.isPlaying == false && objectsInTrain.willBeTrain())
        {
            fire.Clear();
            fire.Play();
        }
        //Will not produce fire
        else if (fire.isPlaying == true && objectsInTrain.willBeTrain() == false)
        {
            fire.Stop();
        }

    }
}
