/*
 * Re-sorts the particle renderers of a damage box's effect each time that box reports damage. Init
 * records the effect's renderers and their starting sorting orders, and one frame after Awake the
 * component subscribes to the box's DamageEvent. On each hit the renderers move to the Monster
 * layer just above the damaged character and keep their relative spacing. For two listed effect
 * paths they are instead forced, on a repeating timer, onto the BackGround layer at order 0.
 */
using UnityEngine;
using System.Collections;
using ZendaRa.StrategyGameKit;

public class DamageBoxEffect : MonoBehaviour
{
    // 物体上渲染器相关信息
    private ParticleSystemRenderer[] particleSystemRenderer;
    private int[] particleSystemRendererInitSortingOrder;
    private int minSortingOrder;

    private DamageBox_Warrior damagebox;

    private void Awake()
    {
        StartCoroutine(Awaked());
    }

    private IEnumerator Awaked()
    {
        // Awake runs inside AddComponent, before the owner calls Init, so damagebox is still null
        // here. Waiting one frame lets Init assign it before the subscription.
        yield return null;
        damagebox.DamageEvent += ChangeEffectSortingLayerName;
    }

    public void Init(DamageBox_Warrior damagebox, GameObject effectObject)
    {
        this.damagebox = damagebox;
        if (effectObject != null)
        {
            // 特效初始化
            particleSystemRenderer = effectObject.GetComponentsInChildren<ParticleSystemRenderer>();
            particleSystemRendererInitSortingOrder = new int[particleSystemRenderer.Length];
            int i = 0;
            foreach (var particleRenderer in particleSystemRenderer)
            {
                particleSystemRendererInitSortingOrder[i++] = particleRenderer.sortingOrder;
            }
            // Starting at int.MaxValue lets the first order become the minimum. For example,
            // orders 5, 7 and 6 give a minimum of 5 and offsets 0, 2 and 1.
            minSortingOrder = int.MaxValue;
            for (int j = 0; j < particleSystemRendererInitSortingOrder.Length; j++)
            {
                if (particleSystemRendererInitSortingOrder[j] < minSortingOrder)
                {
                    minSortingOrder = particleSystemRendererInitSortingOrder[j];
                }
            }
        }

    }

    private void ChangeEffectSortingLayerName(object sender, DamageInfoEventArgs args)
    {
        // Cancelling first keeps only one repeating call alive when hits keep arriving.
        if (IsInvoking("ForceSetSortingLayer"))
        {
            CancelInvoke("ForceSetSortingLayer");
        }

        if (damagebox.DamageBoxData.effectResourcePath.Equals("BZ11611") || damagebox.DamageBoxData.effectResourcePath.Equals("BZ10911"))
        {
            InvokeRepeating("ForceSetSortingLayer", Time.deltaTime, Time.deltaTime*5);
            return;
        }

        if (particleSystemRenderer != null)
        {
            for (int i = 0; i < particleSystemRenderer.Length; i++)
            {
                if (particleSystemRenderer[i] != null)
                {
                    particleSystemRenderer[i].sortingLayerName = "Monster";
                    // With the character at order 10 and offsets 0, 2 and 1, the renderers get 11,
                    // 13 and 12, so the effect draws above that character and keeps its own
                    // layering.
                    particleSystemRenderer[i].sortingOrder = ((Character)sender).SkeletonController.SortingOrder + 1 + (particleSystemRendererInitSortingOrder[i] - minSortingOrder);
                }
            }
        }
    }

    void ForceSetSortingLayer()
    {
        // As in the hit handler, a box without an effect or a destroyed renderer is skipped.
        if (particleSystemRenderer == null)
        {
            return;
        }
        for (int i = 0; i < particleSystemRenderer.Length; i++)
        {
            if (particleSystemRenderer[i] == null)
            {
                continue;
            }
            particleSystemRenderer[i].sortingLayerName = "BackGround";
            particleSystemRenderer[i].sortingOrder = 0;
        }
    }
}
