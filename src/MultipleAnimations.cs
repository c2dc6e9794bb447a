/*
 * Cycles this object's animations on a timer and plays a sound on request. Start schedules
 * Play_Animation once the default clip's length has passed; each call then crossfades to a clip
 * chosen by animation_no, advances it and reschedules itself three seconds later.
 */
using UnityEngine;

public class MultipleAnimations : MonoBehaviour
{
    private int animation_no;
    public AudioClip ref_sound;

	void Play_Animation()
    {
        switch(animation_no)
        {
            case 0:
                    gameObject.GetComponent<Animation>().Play("idle");
                break;

            case 1:
                gameObject.GetComponent<Animation>().CrossFade("idle");
                break;

            case 2:
                gameObject.GetComponent<Animation>().CrossFade("walk");
                break;

            case 3:
                gameObject.GetComponent<Animation>().CrossFade("run");
                break;

            case 4:
                gameObject.GetComponent<Animation>().CrossFade("attack");
                break;

            // When animation_no reaches 5 after attack, idle plays and the counter resets to 0,
            // then becomes 1, so walk follows.
            default:
                gameObject.GetComponent<Animation>().CrossFade("idle");
                animation_no = 0;
                break;
        }

        animation_no++;

        // Ejecutar esta funcion despues de 3 segundos
        Invoke("Play_Animation", 3f);
    }


    void Start()
    {
        animation_no = 1;

        // The first switch waits for the default clip to finish.
        float l_clip_length = gameObject.GetComponent<Animation>().clip.length;
        Invoke("Play_Animation", l_clip_length);
    }

    // Llamada desde el evento de Animacion
	public void Play_Sound ()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(ref_sound);
	}

	// Update is called once per frame
	void Update ()
    {
	}
}
