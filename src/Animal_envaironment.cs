/*
 * Moves an animal toward random nearby points on the ground plane and mirrors it to face each new
 * target. It removes the animal once it is more than distanceDestroy from the object tagged
 * Environment_pet. On removal it lowers the shared count in Static_Pet, which spawn_pet checks
 * before spawning another.
 */
using UnityEngine;

public class Animal_envaironment : MonoBehaviour {
    Vector3 randomPosition;
    public float speed = 2f; 
    GameObject centerScreen;
    bool isFlip = true;
    public float distanceDestroy = 30;
	// Use this for initialization
	void Start () {
        RandomPosition();
        centerScreen = GameObject.FindGameObjectWithTag("Environment_pet");
	}
	
	// Update is called once per frame
	void Update () {
        
        // The step fraction is speed times frame time, so at speed 2 and 60 fps each frame covers
        // about 0.033 of the interpolation, and the steps shrink as the gap closes.
        this.gameObject.transform.position = Vector3.SlerpUnclamped(transform.position, randomPosition, speed * Time.deltaTime);
        // The target counts as reached when x and z round to the same whole number, for example
        // 3.4 and 2.6 both give 3. The y value is not compared because the target keeps the
        // current y.
        if (System.Math.Round(transform.position.x, 0, System.MidpointRounding.AwayFromZero) == System.Math.Round(randomPosition.x, 0, System.MidpointRounding.AwayFromZero))
        {
            if (System.Math.Round(transform.position.z, 0, System.MidpointRounding.AwayFromZero) == System.Math.Round(randomPosition.z, 0, System.MidpointRounding.AwayFromZero))
            {
                RandomPosition();
            }
        }

        float distanceToPlayer = Vector3.Distance(centerScreen.transform.position, transform.position);
        if (distanceToPlayer > distanceDestroy)
        {
            // Lowering the count before destroying keeps Static_Pet.sumAnimal equal to the number
            // of live animals.
            Static_Pet.sumAnimal--;
            Destroy(this.gameObject);
        }

    }

    void RandomPosition()
    {
        // The new target lies within 7 units of the current position on x and on z.
        randomPosition = new Vector3(transform.position.x + Random.Range(-7f, 7f), transform.position.y, transform.position.z + Random.Range(-7f, 7f));
        // isFlip true means the animal faces increasing x, so a target on the other side flips it.
        // A target at equal x leaves it unchanged.
        if (transform.position.x > randomPosition.x && isFlip)
        {
            Flip();
        }

        if (transform.position.x < randomPosition.x && !isFlip)
        {
            Flip();
        }
    }

    void Flip()
    {
        // isFlip is toggled together with the sign of localScale.x so the two stay in step.
        isFlip = !isFlip;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
