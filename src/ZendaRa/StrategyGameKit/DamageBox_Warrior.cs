/*
 * Pooled hit area that casts a box or circle at its position each frame and damages the characters
 * it overlaps. The static CreateDamageBox takes an instance from the pool by data Id, places it at
 * the projectile's collision point or the owner's attack point, starts the optional particle
 * effect and calls Init. Init stores the data, runs one-time buffer setup, triggers camera shake
 * and sound, picks the layer mask from the owner's team and the target flags, and schedules
 * Remove, which returns the box to the pool after its duration. Update filters the hits by team,
 * self and ground flags. It then damages either one chosen target or all of them, raising
 * DamageEvent for each damaged character.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using System;
using System.Collections.Generic;
using Spine.Unity;
using Spine;

namespace ZendaRa.StrategyGameKit
{

    public class DamageBox_Warrior : PoolObject
    {
        [Header("技能ID")]
        /// <summary>
        /// 技能ID
        /// </summary>
        public string AttackDataId;
        
        [Header("爆炸盒")]
        /// <summary>
        /// 爆炸盒
        /// </summary>
        [SerializeField]
        protected DamageBoxData damageBoxData;
        [Header("对应的飞行器")]
        /// <summary>
        /// 对应的飞行器
        /// </summary>
        [SerializeField]
        protected Projectile_Evo parentProjectile;
        [Header("爆炸盒的主人")]
        /// <summary>
        /// 爆炸盒的主人
        /// </summary>
        [SerializeField]
        protected Character character;
        /// <summary>
        /// Instance ids this box has already examined. An id enters the set before the team and
        /// type filters, so a character rejected once is never re-checked; Remove empties the set
        /// for the next pool use.
        /// </summary>
        protected HashSet<int> targetHashSet;
        /// <summary>
        /// Raw cast results; the non-alloc casts store at most MAX_HIT hits here.
        /// </summary>
        protected RaycastHit2D[] raycastHit2DArray;
        /// <summary>
        /// This frame's filtered candidates, filled from index 0 up to hurBoxSize. The indexes
        /// match those of hurtPosition and hurtCollider.
        /// </summary>
        protected CharacterHurtBox[] targetCharacterHurBoxArray;
        protected float duration;
        private const int MAX_HIT = 31;
        private DamageInfoEventArgs damageInfoEventArgs;

        #region Get Renderer

        // 物体上渲染器相关信息
        private ParticleSystemRenderer[] particleSystemRenderer;
        private int[] particleSystemRendererInitSortingOrder;
        private SpriteRenderer[] spriteRenderer;
        private int[] spriteRendererInitSortingOrder;
        private int minSortingOrder;
        /// <summary>
        /// Physics layers the cast tests, chosen in Init from the owner's team and the data's
        /// attack team flags.
        /// </summary>
        private int layerMask;
        /// <summary>
        /// Tag of the collider that produced each candidate, passed on as the hurt part.
        /// </summary>
        private string[] hurtPosition;
        /// <summary>
        /// The collider of each candidate, at the same index as targetCharacterHurBoxArray and
        /// hurtPosition.
        /// </summary>
        private Collider2D[] hurtCollider;
        private bool hasParticle = false;
        /// <summary>
        /// Guards InitOnlyOnce so the buffers and the effect component are kept across pool reuses.
        /// </summary>
        private bool hasInit = false;

        #endregion

        private float groundSortingOrderMax = 0;
        private float groundSortingOrderMin = 0;
        /// <summary>
        /// Set once a single-target box has hit; Update then does nothing until the next Init
        /// resets it.
        /// </summary>
        private bool isUsed;
        private DamageBoxInfo damageBoxInfo;
        private Bone followBone;
        private int instanceId;
        private int hurBoxSize;
        private CharacterHurtBox hurtBox;
        /// <summary>
        /// One DamageInfo per box, created once and cleared before each frame's hits. Every Damage
        /// call from this box gets this same object, with HurtPart and Collider2D rewritten for
        /// each target.
        /// </summary>
        private DamageInfo damageInfo;
        /// <summary>
        /// hurtcharacter through sid are per-frame scratch values, written and read only inside
        /// Update.
        /// </summary>
        private Character hurtcharacter;
        private float neareastDist;
        private float basePositionX;
        private int overlapSize;
        private float overlapGap;
        private int topIndex;
        private float dist;
        private int topSortingLayerId;
        private int sid;
        private int targetLayer;

        /// <summary>
        /// Allocates the per-box buffers and the DamageInfo once per pooled instance. It runs from
        /// Init after damageBoxInfo is assigned, because the effect component's Init reads it. The
        /// component is added, and initialised with the current effect object, only when the object
        /// has no such component yet.
        /// </summary>
        public virtual void InitOnlyOnce()
        {
            raycastHit2DArray = new RaycastHit2D[MAX_HIT];
            targetCharacterHurBoxArray = new CharacterHurtBox[MAX_HIT];
            hurtPosition = new string[MAX_HIT];
            hurtCollider = new Collider2D[MAX_HIT];
            targetHashSet = new HashSet<int>();
            damageInfo = new DamageInfo(this);
            if (!transform.HasComponent<DamageBoxEffect>())
            {
                var damageBoxEffect = gameObject.AddComponent<DamageBoxEffect>();
                damageBoxEffect.Init(this, damageBoxInfo.DamageBoxEffectGameObject);
            }
        }

        /// <summary>
        /// Sets the box up for one use each time it is taken from the pool. damageBoxInfo must be
        /// stored before InitOnlyOnce reads it, and Remove is started so the box returns to the
        /// pool after duration seconds.
        /// </summary>
        public virtual void Init(DamageBoxData damageBoxData, Character parent, DamageBoxInfo damageBoxInfo)
        {
            isUsed = false;
            this.character = parent;
            this.damageBoxInfo = damageBoxInfo;
            this.damageBoxData = damageBoxData;
            this.AttackDataId = damageBoxInfo.AttackId;
            this.parentProjectile = damageBoxInfo.ParentProjectile;
            duration = damageBoxData.duration;

            // 跟随骨骼
            if (damageBoxInfo.FollowBoneName != null)
            {
                // The bone is looked up on the owner's first skeleton. Update reads followBone
                // only when FollowBoneName is set, and in that case this line has just refreshed
                // it.
                followBone = parent.AnimationBridge.SkeletonAnimation[0].skeleton.FindBone(damageBoxInfo.FollowBoneName);
            }
            if (hasInit == false)
            {
                InitOnlyOnce();
                hasInit = true;
            }

            // Shake is requested only when both the time and the amplitude are positive.
            if (damageBoxData.shockScreenTime > 0 && damageBoxData.shockScreenAmplitude > 0)
            {
                Singleton<XJEventManager>.Instance.PostNotification("CAMERA_SHAKE", character, new CameraShakeEventArgs(damageBoxData.Id));
            }
            // A toneId of "-1" means no sound.
            if (!damageBoxData.toneId.Equals("-1"))
            {
                AudioManager.Instance.PlayTone(damageBoxData.toneId);
            }
            StartCoroutine(Remove());

            //子弹弹幕bug  层级!!!
            if (character != null)
            {
                // For a player owner, ToAllOpponent alone gives the Enemy layer, ToAllTeammate
                // alone or ToSelf gives Player, and both flags give Player and Enemy. The checks
                // run in that order, so ToSelf together with exactly one team flag follows that
                // flag. If no check applies, layerMask keeps its previous value.
                if (character.TeamType == TeamType.Player)
                {
                    if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) == 0)
                    {
                        layerMask = 1 << Layer.Enemy;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) == 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                    {
                        layerMask = 1 << Layer.Player;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToSelf) != 0)
                    {
                        layerMask = 1 << Layer.Player;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                    {
                        layerMask = 1 << Layer.Player | 1 << Layer.Enemy;
                    }
                }
                else if (character.TeamType == TeamType.Opponent)
                {
                    // An opponent owner mirrors the player mapping: its opponents are on the
                    // Player layer, and its teammates and itself are on Enemy.
                    if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) == 0)
                    {
                        layerMask = 1 << Layer.Player;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) == 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                    {
                        layerMask = 1 << Layer.Enemy;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToSelf) != 0)
                    {
                        layerMask = 1 << Layer.Enemy;
                    }
                    else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                    {
                        layerMask = 1 << Layer.Player | 1 << Layer.Enemy;
                    }
                }
            }
            else
            {
                // Without an owner, the player mapping is used.
                if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) == 0)
                {
                    layerMask = 1 << Layer.Enemy;
                }
                else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) == 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                {
                    layerMask = 1 << Layer.Player;
                }
                else if ((damageBoxData.attackTeamType & AttackTeamType.ToSelf) != 0)
                {
                    layerMask = 1 << Layer.Player;
                }
                else if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) != 0 && (damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) != 0)
                {
                    layerMask = 1 << Layer.Player | 1 << Layer.Enemy;
                }
            }

        }

        /// <summary>
        /// Waits the box's duration, then returns the box to the pool unless it was already pooled
        /// some other way. AttackOver is reported only when orderInTeam's x and y are equal. The
        /// hit set is cleared in both cases, so the next use starts empty.
        /// </summary>
        IEnumerator Remove()
        {
            yield return Yielders.GetWaitForSeconds(duration);

            if (!isPooled)
            {
                if (damageBoxInfo.orderInTeam.x == damageBoxInfo.orderInTeam.y)
                {
                    character.Attacks.AttackOver();
                }
                ResourceManager.Instance.ReturnObjectToPool(gameObject, true);
            }
            else
            {
                Debugx.Log("爆炸盒还有其他回收路径,没有通知技能爆炸盒已经回收, AttackOver没有响应");
            }

            targetHashSet.Clear();
        }

        private void SetParticleSortingOrder(float sortingFactor)
        {
            if (particleSystemRenderer != null)
            {
                for (int i = 0; i < particleSystemRenderer.Length; i++)
                {
                    if (damageBoxData.effectResourcePath.Equals("BZ11611") || damageBoxData.effectResourcePath.Equals("BZ10911"))
                    {
                        particleSystemRenderer[i].sortingLayerName = "BackGround";
                        particleSystemRenderer[i].sortingOrder = 0;
                        continue;
                    }

                    particleSystemRenderer[i].sortingLayerName = "BackGround";
                    if (damageBoxData.particleLayerFactor < 0)
                    {
                        continue;
                    }

                    particleSystemRenderer[i].sortingOrder = (int)(groundSortingOrderMin + (sortingFactor - 0.9f) / (4.1f - 0.9f) * (groundSortingOrderMax - groundSortingOrderMin) + (particleSystemRendererInitSortingOrder[i] - minSortingOrder));
                }
            }
        }

        /// <summary>
        /// Runs the hit test once per frame until the box is used or pooled. Hits are collected and
        /// filtered into the candidate arrays, then damaged as attackCountType says. A frame with
        /// no hit, or with no candidate left after filtering, does nothing.
        /// </summary>
        private void Update()
        {
            if (isUsed)
            {
                return;
            }
            if (isPooled)
            {
                return;
            }
            // Keeps the box on the followed bone, converting the bone's position through the
            // transform of the owner's first skeleton.
            if (damageBoxInfo.FollowBoneName != null)
            {
                transform.position = followBone.GetWorldPosition(character.AnimationBridge.SkeletonAnimation[0].transform);
                transform.rotation = followBone.GetQuaternion();
            }

            int length = 0;
            switch (damageBoxData.boxType)
            {
                case BoxType.Square:
                    // A zero direction and zero distance make the cast a pure overlap test at the
                    // current position. It returns the number of hits stored in raycastHit2DArray.
                    length = Physics2D.BoxCastNonAlloc(new Vector2(transform.position.x, transform.position.y), damageBoxData.boxSize, damageBoxInfo.angle, Vector2.zero, raycastHit2DArray, 0f, layerMask);
                    break;
                case BoxType.Circle:
                    // The circle's radius is half of boxSize.x.
                    length = Physics2D.CircleCastNonAlloc(new Vector2(transform.position.x, transform.position.y), damageBoxData.boxSize.x / 2, Vector2.zero, raycastHit2DArray, 0f, layerMask);
                    break;
                // Other box types find nothing, so Update returns below.
                default:
                    break;
            }
            if (length == 0)
            {
                return;
            }
            instanceId = 0;
            hurBoxSize = 0;
            for (int i = 0; i < length; i++)
            {
                // Colliders with no character, and characters without a hurt box, are ignored.
                hurtcharacter = raycastHit2DArray[i].collider.GetCharacter();
                if (hurtcharacter == null)
                {
                    continue;
                }
                hurtBox = hurtcharacter.CharacterHurtBox;
                if (hurtBox == null)
                {
                    continue;
                }
                instanceId = hurtBox.Character.InstanceId;

                // Each character is handled once per box lifetime. This holds even if several of
                // its colliders are hit in one frame or it stays inside on later frames.
                if (targetHashSet.Contains(instanceId))
                {
                    continue;
                }
                targetHashSet.Add(instanceId);

                // When ToSelf is set the owner is always accepted, skipping the team and ground
                // filters below.
                if ((damageBoxData.attackTeamType & AttackTeamType.ToSelf) != 0 && hurtBox.Character == character)
                {
                    targetCharacterHurBoxArray[hurBoxSize] = hurtBox;
                    hurtPosition[hurBoxSize] = raycastHit2DArray[i].collider.gameObject.tag;
                    hurtCollider[hurBoxSize] = raycastHit2DArray[i].collider;
                    hurBoxSize++;
                    continue;
                }
                // Without ToAllOpponent, characters of other teams are dropped. Without
                // ToAllTeammate, the owner's own team is dropped, which includes the owner unless
                // ToSelf accepted it above.
                if ((damageBoxData.attackTeamType & AttackTeamType.ToAllOpponent) == 0 && hurtBox.Character.TeamType != character.TeamType)
                {
                    continue;
                }
                if ((damageBoxData.attackTeamType & AttackTeamType.ToAllTeammate) == 0 && hurtBox.Character.TeamType == character.TeamType)
                {
                    continue;
                }

                // Ground-type characters are dropped unless ToGround is set.
                if ((damageBoxData.attackTargetType & AttackTargetType.ToGround) == 0 && hurtBox.Character.CharacterData.monsterData.selfType == CharacterType.Ground)
                {
                    continue;
                }

                if ((damageBoxData.attackTargetType & AttackTargetType.ToSky) == 0)
                {
                }
                if ((damageBoxData.attackTargetType & AttackTargetType.ToBuilding) == 0)
                {
                }

                // Stores the surviving hurt box together with the tag and the collider of the hit,
                // all at the same index.
                targetCharacterHurBoxArray[hurBoxSize] = hurtBox;
                hurtPosition[hurBoxSize] = raycastHit2DArray[i].collider.gameObject.tag;
                hurtCollider[hurBoxSize] = raycastHit2DArray[i].collider;
                hurBoxSize++;
            }

            if (hurBoxSize == 0)
            {
                return;
            }

            // The shared DamageInfo is reset for this frame. With a parent projectile, it also
            // carries that projectile's current velocity.
            damageInfo.Clear();
            damageInfo.DamageBox = this;
            if (parentProjectile != null)
            {
                damageInfo.damageCauserVelocity = parentProjectile.Rigidbody2D.velocity;
            }

            // Single-target mode picks the candidate nearest to the owner along x. Near ties go to
            // the highest skeleton sorting order, and then the box is marked used.
            if (damageBoxData.attackCountType == AttackCountType.One)
            {
                neareastDist = float.MaxValue;
                basePositionX = character.transform.position.x;
                overlapSize = 0;
                // Candidates within 0.03 of the nearest distance count as equally near. With the
                // owner at x 0 and candidates at 2.00, 2.02 and 3.00, the nearest distance is
                // 2.00, so 2.02 stays and 3.00 is dropped.
                overlapGap = 0.03f;
                topIndex = -1;
                for (int i = 0; i < hurBoxSize; i++)
                {
                    dist = Mathf.Abs(basePositionX - targetCharacterHurBoxArray[i].transform.position.x);
                    if (neareastDist > dist)
                    {
                        neareastDist = dist;
                    }
                }

                //容错  取最近
                for (int i = 0; i < hurBoxSize; i++)
                {
                    dist = Mathf.Abs(basePositionX - targetCharacterHurBoxArray[i].transform.position.x);
                    if (Mathf.Abs(dist - neareastDist) < overlapGap)
                    {
                        // Compacts the near candidates, with their tags and colliders, to the front
                        // of the same arrays; writes never pass the read index, so no unread entry
                        // is overwritten.
                        targetCharacterHurBoxArray[overlapSize] = targetCharacterHurBoxArray[i];
                        hurtPosition[overlapSize] = hurtPosition[i];
                        hurtCollider[overlapSize++] = hurtCollider[i];
                    }
                }

                // Among the near candidates the highest sorting order wins. On equal orders the
                // earliest candidate stays, because the comparison is strict.
                topSortingLayerId = int.MinValue;
                for (int i = 0; i < overlapSize; i++)
                {
                    sid = targetCharacterHurBoxArray[i].Character.SkeletonController.SortingOrder;
                    if (topSortingLayerId < sid)
                    {
                        topSortingLayerId = sid;
                        topIndex = i;
                    }
                }

                if (topIndex != -1)
                {
                    // hurtPosition and hurtCollider were compacted with the candidates, so these
                    // are the chosen hurt box's own tag and collider.
                    targetCharacterHurBoxArray[topIndex].hurtPosition = hurtPosition[topIndex];
                    //伤害数据
                    damageInfo.HurtPart = targetCharacterHurBoxArray[topIndex].hurtPosition;
                    damageInfo.Collider2D = hurtCollider[topIndex];

                    // Dead characters are not damaged, but the box is still marked used below.
                    if (targetCharacterHurBoxArray[topIndex].Character.CurrentMovement != targetCharacterHurBoxArray[topIndex].Character.DeathMovement)
                    {
                        //造成伤害, 一次爆炸盒只能造成一次伤害(伤害有效的情况下)
                        if (damageBoxData.isPauseOnce == true)
                        {
                            // Passes a count of 1; the multi-target branch passes the number of
                            // candidates instead.
                            character.AnimationBridge.AnimationStuck(1);
                        }

                        if (parentProjectile != null)
                        {
                            // A projectile damages each character at most once across every box
                            // that names it as parent, tracked by instance id in its
                            // TargetDamagedHashSet.
                            if (parentProjectile.TargetDamagedHashSet.Contains(targetCharacterHurBoxArray[topIndex].Character.InstanceId))
                            {
                            }
                            else
                            {
                                parentProjectile.TargetDamagedHashSet.Add(targetCharacterHurBoxArray[topIndex].Character.InstanceId);
                                targetCharacterHurBoxArray[topIndex].Damage(damageInfo);
                                OnDamage(targetCharacterHurBoxArray[topIndex].Character);
                                // The owner's per-attack list records each damaged character only
                                // once.
                                if (!character.Attacks.ThisAttackDamagedCharacterList.Contains(targetCharacterHurBoxArray[topIndex].Character))
                                {
                                    character.Attacks.ThisAttackDamagedCharacterList.Add(targetCharacterHurBoxArray[topIndex].Character);
                                }
                            }
                        }
                        else
                        {
                            targetCharacterHurBoxArray[topIndex].Damage(damageInfo);
                            OnDamage(targetCharacterHurBoxArray[topIndex].Character);
                            if (!character.Attacks.ThisAttackDamagedCharacterList.Contains(targetCharacterHurBoxArray[topIndex].Character))
                            {
                                character.Attacks.ThisAttackDamagedCharacterList.Add(targetCharacterHurBoxArray[topIndex].Character);
                            }
                        }
                    }
                    isUsed = true;
                }
            }
            else
            {
                // Multi-target mode damages every candidate in turn. The box stays active, so
                // characters that enter on later frames are hit too.
                for (int i = 0; i < hurBoxSize; i++)
                {
                    // Once the parent projectile's damaged set reaches its passnumber, the
                    // remaining candidates are skipped. For example, passnumber 3 with 2 already
                    // damaged lets one more through.
                    if (parentProjectile != null && parentProjectile.TargetDamagedHashSet.Count >= damageBoxInfo.ParentProjectile.ProjectileData.passnumber)
                    {
                        continue;
                    }

                    // Each candidate's own tag and collider are written into the shared DamageInfo
                    // before Damage is called.
                    targetCharacterHurBoxArray[i].hurtPosition = hurtPosition[i];
                    //伤害数据
                    damageInfo.HurtPart = targetCharacterHurBoxArray[i].hurtPosition;
                    damageInfo.Collider2D = hurtCollider[i];

                    if (targetCharacterHurBoxArray[i].Character.CurrentMovement != targetCharacterHurBoxArray[i].Character.DeathMovement)
                    {
                        //造成伤害, 一次爆炸盒只能造成一次伤害(伤害有效的情况下)
                        if (parentProjectile != null)
                        {
                            // Characters the parent projectile has already damaged are skipped.
                            if (parentProjectile.TargetDamagedHashSet.Contains(targetCharacterHurBoxArray[i].Character.InstanceId))
                            {
                                continue;
                            }
                            parentProjectile.TargetDamagedHashSet.Add(targetCharacterHurBoxArray[i].Character.InstanceId);
                            targetCharacterHurBoxArray[i].Damage(damageInfo);
                            OnDamage(targetCharacterHurBoxArray[i].Character);
                            if (!character.Attacks.ThisAttackDamagedCharacterList.Contains(targetCharacterHurBoxArray[i].Character))
                            {
                                character.Attacks.ThisAttackDamagedCharacterList.Add(targetCharacterHurBoxArray[i].Character);
                            }
                        }
                        else
                        {
                            targetCharacterHurBoxArray[i].Damage(damageInfo);
                            OnDamage(targetCharacterHurBoxArray[i].Character);
                            if (!character.Attacks.ThisAttackDamagedCharacterList.Contains(targetCharacterHurBoxArray[i].Character))
                            {
                                character.Attacks.ThisAttackDamagedCharacterList.Add(targetCharacterHurBoxArray[i].Character);
                            }
                        }
                    }
                }

                //排序连击, 遍历爆炸盒造成的伤害列表 获取最高的排序层ID
                topIndex = 0;
                topSortingLayerId = int.MinValue;
                for (int i = 0; i < hurBoxSize; i++)
                {
                    sid = targetCharacterHurBoxArray[i].Character.SkeletonController.SortingOrder;
                    if (topSortingLayerId < sid)
                    {
                        topSortingLayerId = sid;
                        topIndex = i;
                    }
                }
                if (damageBoxData.isPauseOnce)
                {
                    // The stall count is this frame's number of candidates, including any skipped
                    // as dead or by the projectile limits.
                    character.AnimationBridge.AnimationStuck(hurBoxSize);
                }

                //视角抖动只适用于攻击完成方，不断的抖将会引发一些奇怪的歪头现象,若是多个怪物的话只适用于最新攻击怪物的抖动
                if (damageBoxData.shockScreenTime > 0 && damageBoxData.shockScreenAmplitude > 0)
                {
                    // Unlike the single-target branch, shake is requested again on every frame
                    // that finds candidates.
                    Singleton<XJEventManager>.Instance.PostNotification("CAMERA_SHAKE", character, new CameraShakeEventArgs(damageBoxData.Id));
                }
            }
        }

        /// <summary>
        /// Spawns a box for one attack. The shared builder keeps the 17-character
        /// "Prefab/DamageBox/" prefix, so removing everything after it and appending the data Id
        /// builds the pool key; Id "A1" gives "Prefab/DamageBox/A1". If the pool returns nothing,
        /// the method does nothing more.
        /// </summary>
        public static void CreateDamageBox(DamageBoxData damageBoxData, Character character, DamageBoxInfo damageBoxInfo)
        {
            sb.Remove(17, sb.Length - 17);
            sb.Append(damageBoxData.Id);

            damageBoxObject = ResourceManager.Instance.GetObjectFromPool(sb.ToString(), true, 4, typeof(DamageBox_Warrior), true);

            if (damageBoxObject != null)
            {
                if (character != null)
                {
                    // With a parent projectile, the box sits at the collision point and takes the
                    // projectile's rotation. Otherwise it sits at the owner's AttackBasePoint with
                    // no rotation. Both add the data offset with x mirrored by FacingDirection, so
                    // offset (1, 0.5) facing -1 adds (-1, 0.5, 0). Without an owner, the pooled
                    // object's position is left as it was.
                    if (damageBoxInfo.ParentProjectile != null)
                    {
                        damageBoxObject.transform.position = damageBoxInfo.CollisionPosition + new Vector3(character.FacingDirection * damageBoxData.offset.x, damageBoxData.offset.y, 0);
                        damageBoxObject.transform.rotation = damageBoxInfo.ParentProjectile.transform.rotation;
                    }
                    else
                    {
                        damageBoxObject.transform.position = character.PointController.GetPoint("AttackBasePoint", true).position + new Vector3(character.FacingDirection * damageBoxData.offset.x, damageBoxData.offset.y, 0);
                        damageBoxObject.transform.rotation = Quaternion.identity;
                    }
                }

                damageBox = damageBoxObject.GetComponent<DamageBox_Warrior>();

                // An effectResourcePath of "-1" means no effect. go is set to null so the previous
                // call's effect is not passed on.
                if (damageBoxData.effectResourcePath.Equals("-1"))
                {
                    damageBox.hasParticle = false;
                    go = null;
                }
                else
                {
                    damageBox.hasParticle = true;

                    // Global offsets are added unrotated, and the effect gets identity rotation.
                    // Local offsets are rotated by the box's z angle, and the effect takes the
                    // box's rotation.
                    if (damageBoxData.particleOffsetType == DamageBoxData.PartcleOffsetType.Global)
                    {
                        particlePosition = new Vector3(damageBoxData.particleOffset.x, damageBoxData.particleOffset.y, 0);
                        go = Singleton<ParticleManager>.Instance.PlayEffectWithRotation(damageBoxData.effectResourcePath, particlePosition + damageBoxObject.transform.position, Quaternion.identity, null, character.FacingDirection, false, damageBoxData.particleDuration);
                    }
                    else
                    {
                        // Standard 2D rotation of the offset; offset (1, 0) at 90 degrees becomes
                        // (0, 1).
                        particlePosition = new Vector3(damageBoxData.particleOffset.x * Mathf.Cos(damageBoxObject.transform.rotation.eulerAngles.z * Mathf.PI / 180.0f) - damageBoxData.particleOffset.y * Mathf.Sin(damageBoxObject.transform.rotation.eulerAngles.z * Mathf.PI / 180.0f),
                            damageBoxData.particleOffset.x * Mathf.Sin(damageBoxObject.transform.rotation.eulerAngles.z * Mathf.PI / 180.0f) + damageBoxData.particleOffset.y * Mathf.Cos(damageBoxObject.transform.rotation.eulerAngles.z * Mathf.PI / 180.0f), 0);
                        // Passes damageBoxInfo.Collider2D's transform where the global branch
                        // passes null.
                        go = Singleton<ParticleManager>.Instance.PlayEffectWithRotation(damageBoxData.effectResourcePath, particlePosition + damageBoxObject.transform.position, damageBoxObject.transform.rotation, damageBoxInfo.Collider2D.transform, character.FacingDirection, false, damageBoxData.particleDuration);
                    }
                }

                // The effect object, or null, reaches the box through damageBoxInfo, where
                // InitOnlyOnce reads it.
                damageBoxInfo.DamageBoxEffectGameObject = go;

                damageBox.Init(damageBoxData, character, damageBoxInfo);
            }
        }

        /// <summary>
        /// Static scratch shared by every CreateDamageBox call and overwritten on each one.
        /// </summary>
        private static GameObject damageBoxObject;
        private static StringBuilder sb = new StringBuilder();
        private static Vector3 particlePosition;
        private static GameObject go;

        private static DamageBox_Warrior damageBox;

        /// <summary>
        /// Seeds the builder with the prefix that CreateDamageBox keeps and truncates back to.
        /// </summary>
        static DamageBox_Warrior()
        {
            sb.Append("Prefab/DamageBox/");
        }

        /// <summary>
        /// Creates the damage box.
        /// </summary>
        public static void CreateDamageBox(DamageBoxData damageBoxData, Vector3 position, DamageBoxInfo damageBoxInfo)
        {
        }

        public DamageBoxData DamageBoxData
        {
            get
            {
                return damageBoxData;
            }
        }

        public Character Character
        {
            get
            {
                return character;
            }
        }

        /// <summary>
        /// Raised once for each damaged character; DamageBoxEffect subscribes to it to re-sort its
        /// particles.
        /// </summary>
        public event EventHandler<DamageInfoEventArgs> DamageEvent;

        /// <summary>
        /// Passes the damaged character as sender and null event args, so handlers read the
        /// character from sender.
        /// </summary>
        private void OnDamage(Character character)
        {
            if (DamageEvent != null)
            {
                DamageEvent(character, null);
            }
        }
    }
}
