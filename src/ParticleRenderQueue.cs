/*
 * Forces the render queue of particle materials. The inspector-set value is applied at Awake and,
 * if OnUpdate is set, every frame. The object can destroy itself once the first listed system
 * stops. Init instead applies a given value to every child particle system.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using XTool;

public class ParticleRenderQueue : MonoBehaviour
{
    [SerializeField]
    public bool OnUpdate = false;

    [SerializeField]
    public int renderQueue = 9000;

    [SerializeField]
    private List<ParticleSystem> particles = new List<ParticleSystem>();   
    [SerializeField]
    private bool isDestruct = false;
    void Awake()
    {
        if (particles.Count == 0)
        {
            XDebug.LogError("Dont Set Particle Object InSpector!");
        }
        foreach (ParticleSystem ps in particles)
        {
            // Changing sharedMaterial also affects every other renderer using that material.
            ps.renderer.sharedMaterial.renderQueue = renderQueue;
        }
    }
    public void Init(int renderQ)
    {
        ParticleSystem[] particles = this.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in particles)
        {
            ps.renderer.sharedMaterial.renderQueue = renderQ;
        }
    }

    void Update()
    {
        if (OnUpdate)
        {
            foreach (ParticleSystem ps in particles)
            {
                ps.renderer.sharedMaterial.renderQueue = renderQueue;
            }
        }
        if (isDestruct)
        {
            // Only the first listed system decides destruction.
            if (particles[0].isStopped == true)
            {
                DestroyImmediate(this.gameObject);
            }
        }
    }
}
