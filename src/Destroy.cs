/*
 * Fades out this object's particle system and then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {
	
	void Start () 
	{
		StartCoroutine(faid());
	}
	
	IEnumerator faid()
	{
		// After six seconds, startColor is set to clear so new particles are invisible.
		yield return new WaitForSeconds(6);
		
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[GetComponent<ParticleSystem>().maxParticles];
		GetComponent<ParticleSystem>().startColor = Color.clear;
		int numParticlesAlive = GetComponent<ParticleSystem>().GetParticles(particles);
		
		// There are eleven passes, 0.1 s apart, and each one scales the current alpha by 0.1·k.
		// Because the scaling compounds, the alpha drops fast, and the k = 0 pass zeroes it.
		for(int k = 10; k >= 0; k--)
		{
			for(int the_particle = 0; the_particle < numParticlesAlive; the_particle++)
			{
				particles[the_particle].color = new Color32(particles[the_particle].color.r, particles[the_particle].color.g, particles[the_particle].color.b, (byte)(particles[the_particle].color.a * 0.1f * k));
			}
			
			GetComponent<ParticleSystem>().SetParticles(particles, numParticlesAlive);
			yield return new WaitForSeconds(0.1f);
			numParticlesAlive = GetComponent<ParticleSystem>().GetParticles(particles);
		}
		Destroy(gameObject);
	}
}
