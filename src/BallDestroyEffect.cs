/*
 * Plays a particle burst tinted by ball type, then returns its own GameObject to the pool passed
 * in. StartDestroyEffect stores the pool, sets the particles' start colour and starts a timer
 * coroutine; after `time` seconds the coroutine calls DestroyEffect, which pushes the object back
 * to the pool.
 */
using UnityEngine;
using System.Collections;

public class BallDestroyEffect : MonoBehaviour
{

    [SerializeField] private ParticleSystem particle;
    [SerializeField] private float time;
    /// <summary>
    /// Null until StartDestroyEffect has run, so DestroyEffect needs that call first.
    /// </summary>
    private GameObjectPool pool;
	
	void Start ()
    {
    }



    public void StartDestroyEffect(GameObjectPool pool , DataMaster.BallType ballType)
    {
		// Unity can't start a coroutine on an inactive object, so the call stops here.
		if(!gameObject.activeSelf) {
			return;
		}

		this.pool = pool;
        // MainModule is a struct view of the live system, so setting startColor through this copy
        // still changes the particles.
        ParticleSystem.MainModule particleMain = particle.main;

        switch(ballType)
        {
            case DataMaster.BallType.Yellow:
                particleMain.startColor = new Color(0.99f, 0.57f, 0.13f);
                break;
            case DataMaster.BallType.Green:
                particleMain.startColor = new Color(0.6f, 0.9f, 0.2f);
                break;
            case DataMaster.BallType.Blue:
                particleMain.startColor = new Color(0.5f, 0.9f, 1.0f);
                break;
            case DataMaster.BallType.Puple:
                particleMain.startColor = new Color(0.9f, 0.5f, 1.0f);
                break;
            case DataMaster.BallType.White:
                particleMain.startColor = new Color(1.0f, 1.0f, 1.0f);
                break;
            case DataMaster.BallType.Rock:
                particleMain.startColor = new Color(0.6f, 0.6f, 0.6f);
                break;

            default:
                particleMain.startColor = Color.white;
                break;
        }

        // Cancelling a pending timer means an effect restarted early returns to the pool only
        // once, `time` seconds after the latest start.
        StopAllCoroutines();
        StartCoroutine(PlayDestroyEffect(time));
    }


    public void DestroyEffect()
    {
		if(!gameObject.activeSelf) {
			return;
		}

		pool.Push(gameObject);
    }

    IEnumerator PlayDestroyEffect(float delay)
    {
       
        yield return new WaitForSeconds(delay);

        DestroyEffect();
    }
}
