/*
 * Each test spawns characters from NPCData, each with a tagged child hurt box that has a
 * BoxCollider2D. It then creates warrior damage boxes through DamageBox_Warrior.CreateDamageBox,
 * runs frames and checks hp. The nested using statements dispose LetBoxesExpire before the host,
 * so the expiry frames run while the spawned objects still exist. A box hits ground or sky
 * opponents according to its data, and one box hits a character at most once per attack. The boxes
 * of one attack share the owner's damaged list.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class CombatTests
{
    // NPCData: 10001 attack 30, defence 5, hp 100 (ground); 10101 defence 6, hp 150 (ground);
    // 10301 defence 8, hp 250 (sky). A 10001 box takes 30 - 6 = 24 from a 10101.
    private const int OpponentHp = 150;
    private const int Hit = 24;

    /// <summary>
    /// The hurt box is left at the default 1-by-1 size. Its tag becomes the hurt part that a hit
    /// reports, as the tag test shows.
    /// </summary>
    private static Character Spawn(GameHost host, string npcId, TeamType team, float x, string tag = "Body")
    {
        GameObject go = host.Make(npcId);
        Character character = go.AddComponent<Character>();
        GameObject body = host.Make("HurtBox", go.transform);
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<CharacterHurtBox>();
        body.tag = tag;
        character.Init(GameData.Instance.npcDataDictionary[npcId], team);
        go.transform.position = new Vector3(x, 0, 0);
        return character;
    }

    /// <summary>
    /// The box is square, 2 high and width wide, and lasts 0.1 s. Against 1-by-1 hurt boxes, a
    /// width-2 box at x = 0 reaches centres within 1.5 of it: -1 and 0.5 are hit, 3 is not.
    /// </summary>
    private static DamageBoxData Box(string id, AttackCountType count = AttackCountType.All, float width = 2)
    {
        return new DamageBoxData
        {
            Id = id, duration = 0.1f, boxType = BoxType.Square, boxSize = new Vector2(width, 2),
            attackTeamType = AttackTeamType.ToAllOpponent, attackTargetType = AttackTargetType.ToGround,
            attackCountType = count, toneId = "-1", effectResourcePath = "-1"
        };
    }

    /// <summary>
    /// orderInTeam is (this box's order, the attack's box count). With the defaults (1, 1) the box
    /// is its attack's last, which ends the attack.
    /// </summary>
    private static DamageBoxInfo Info(int order = 1, int count = 1)
    {
        return new DamageBoxInfo { AttackId = "a", orderInTeam = new int2(order, count) };
    }

    /// <summary>
    /// Runs frames past the boxes' and effects' lives before the scene is cleared, so no live box
    /// reaches the next test, even when an assert failed.
    /// </summary>
    private sealed class LetBoxesExpire : IDisposable
    {
        public void Dispose()
        {
            GameHost.Frames(15);
        }
    }

    private static int Hp(Character character)
    {
        return character.CharacterData.hp;
    }

    [Fact]
    public void PlayerBoxDamagesEachOpponentInItsAreaOnceByAttackLessDefenceAndSparesTeammates()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            Character mate = Spawn(host, "10001", TeamType.Player, 0.5f);
            Character right = Spawn(host, "10101", TeamType.Opponent, 0.5f);
            Character left = Spawn(host, "10101", TeamType.Opponent, -1);
            Character away = Spawn(host, "10101", TeamType.Opponent, 3);

            DamageBox_Warrior.CreateDamageBox(Box("CombatJob"), owner, Info());
            GameHost.Frames(10);

            Assert.Equal(OpponentHp - Hit, Hp(right));
            Assert.Equal(OpponentHp - Hit, Hp(left));
            Assert.Equal(OpponentHp, Hp(away));
            // The teammate and the owner keep their 100 hp because the box targets opponents only.
            Assert.Equal(100, Hp(mate));
            Assert.Equal(100, Hp(owner));
        }
    }

    [Fact]
    public void SingleTargetBoxDamagesOnlyTheNearestOpponent()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            Character far = Spawn(host, "10101", TeamType.Opponent, 2);
            Character near = Spawn(host, "10101", TeamType.Opponent, -1);

            // The width-4 box reaches both opponents, but One picks the nearer: 1 away at -1 beats
            // 2 away at 2.
            DamageBox_Warrior.CreateDamageBox(Box("CombatOne", AttackCountType.One, 4), owner, Info());
            GameHost.Frames(10);

            Assert.Equal(OpponentHp - Hit, Hp(near));
            Assert.Equal(OpponentHp, Hp(far));
        }
    }

    [Fact]
    public void DeadCharacterIsNotDamagedByALaterBox()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            Character victim = Spawn(host, "10101", TeamType.Opponent, 0.5f);
            Character other = Spawn(host, "10101", TeamType.Opponent, -0.5f);
            // 20 hp is below the 24 a hit deals, so the first box kills.
            victim.CharacterData.hp = 20;

            DamageBox_Warrior.CreateDamageBox(Box("CombatDead"), owner, Info());
            GameHost.Frames(10);
            // 20 - 24 would be -4, but hp stops at 0.
            Assert.Equal(0, Hp(victim));
            Assert.Same(victim.DeathMovement, victim.CurrentMovement);

            // Not the last box of its attack, so the damaged list stays to be read.
            DamageBox_Warrior.CreateDamageBox(Box("CombatDead"), owner, Info(1, 2));
            GameHost.Frames(10);
            // Only the living opponent is in the damaged list; the dead one at 0 hp is skipped.
            Assert.Equal(new[] { other }, owner.Attacks.ThisAttackDamagedCharacterList);
            // Hit once by each box: 150 - 48 = 102.
            Assert.Equal(OpponentHp - 2 * Hit, Hp(other));
        }
    }

    [Fact]
    public void ProjectileBoxesAtItsHitPointsTogetherDamageAtMostPassnumberTargets()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, -10);
            Character first = Spawn(host, "10101", TeamType.Opponent, 0);
            Character second = Spawn(host, "10101", TeamType.Opponent, 4);
            Character third = Spawn(host, "10101", TeamType.Opponent, 4.5f);
            Projectile_Evo projectile = host.Make("Fireball").AddComponent<Projectile_Evo>();
            ProjectileData data = GameData.Instance.projectileDataDictionary["1002"];
            // passnumber caps how many targets all boxes of this projectile may damage together.
            Assert.Equal(2, data.passnumber);
            projectile.Init(data, owner, new Vector2(1, 0));

            DamageBoxInfo hitFirst = Info(1, 2);
            hitFirst.ParentProjectile = projectile;
            // Each box sits at its CollisionPosition rather than at the owner at -10.
            hitFirst.CollisionPosition = new Vector3(0, 0, 0);
            DamageBoxInfo hitLater = Info(2, 2);
            hitLater.ParentProjectile = projectile;
            hitLater.CollisionPosition = new Vector3(4, 0, 0);
            // The width-1 box at 0 covers the first opponent. The one at 4 spans 3.5 to 4.5 and
            // overlaps both later hurt boxes, but the projectile has one target left, and the
            // second opponent, made earlier, is found first.
            DamageBox_Warrior.CreateDamageBox(Box("CombatPierce", AttackCountType.All, 1), owner, hitFirst);
            DamageBox_Warrior.CreateDamageBox(Box("CombatPierce", AttackCountType.All, 1), owner, hitLater);
            GameHost.Frames(10);

            Assert.Equal(OpponentHp - Hit, Hp(first));
            Assert.Equal(OpponentHp - Hit, Hp(second));
            Assert.Equal(OpponentHp, Hp(third));
            // Both boxes fill one set on the projectile, which holds 2 after the hits.
            Assert.Equal(2, projectile.TargetDamagedHashSet.Count);
        }
    }

    [Fact]
    public void AfterItsDurationTheLastBoxEndsTheAttackGoesBackToThePoolAndIsReusedForItsId()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            Character target = Spawn(host, "10101", TeamType.Opponent, 0.5f);

            DamageBox_Warrior.CreateDamageBox(Box("CombatPool"), owner, Info());
            // The instance is kept before any frame runs so it can be recognised after pooling.
            DamageBox_Warrior box = UnityEngine.Object.FindObjectOfType<DamageBox_Warrior>();
            GameHost.Frames(1);
            // After a single frame the hit has already landed.
            Assert.Equal(new[] { target }, owner.Attacks.ThisAttackDamagedCharacterList);

            GameHost.Frames(6);
            // Seven frames in total outlast the 0.1 s duration: the box is pooled and inactive,
            // and being the last box it clears the damaged list.
            Assert.True(box.isPooled);
            Assert.False(box.gameObject.activeSelf);
            Assert.Empty(owner.Attacks.ThisAttackDamagedCharacterList);

            DamageBox_Warrior.CreateDamageBox(Box("CombatPool"), owner, Info());
            // A new box with the same Id takes the pooled instance instead of making another.
            Assert.Same(box, UnityEngine.Object.FindObjectOfType<DamageBox_Warrior>());
            GameHost.Frames(10);
            // One hit from each box: 150 - 48 = 102.
            Assert.Equal(OpponentHp - 2 * Hit, Hp(target));
        }
    }

    [Fact]
    public void ColliderWithoutCharacterInTheBoxDoesNotStopTheHitsAfterIt()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            GameObject rock = host.Make("Rock");
            rock.AddComponent<BoxCollider2D>();
            // On an opponent layer the cast reports the rock, made first and so found first,
            // although it has no Character.
            rock.layer = Layer.Enemy;
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            Character target = Spawn(host, "10101", TeamType.Opponent, 0.5f);

            DamageBox_Warrior.CreateDamageBox(Box("CombatRock"), owner, Info());
            GameHost.Frames(10);

            Assert.Equal(OpponentHp - Hit, Hp(target));
        }
    }

    [Fact]
    public void ChosenTargetAfterASkippedHitGetsItsOwnColliderAndTag()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            // A sky-only box skips the ground opponent that the cast finds first; the far "Wing"
            // candidate before the nearest one makes the single-target pick move it up the list.
            Spawn(host, "10101", TeamType.Opponent, 0.2f);
            Spawn(host, "10301", TeamType.Opponent, 1.5f, "Wing");
            Character chosen = Spawn(host, "10301", TeamType.Opponent, 0.5f, "Head");
            DamageBoxData data = Box("CombatTag", AttackCountType.One, 4);
            // ToSky skips the ground 10101 at 0.2, so only the two 10301 are candidates.
            data.attackTargetType = AttackTargetType.ToSky;

            DamageBox_Warrior.CreateDamageBox(data, owner, Info());
            DamageBox_Warrior box = UnityEngine.Object.FindObjectOfType<DamageBox_Warrior>();
            GameHost.Frames(1);

            // damageInfo is private, so reflection reads the data of the box's last hit.
            DamageInfo hit = (DamageInfo)typeof(DamageBox_Warrior).GetField("damageInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            // 10301 has defence 8: 30 - 8 = 22, and 250 - 22 = 228.
            Assert.Equal(250 - 22, Hp(chosen));
            Assert.Equal("Head", chosen.CharacterHurtBox.hurtPosition);
            Assert.Equal("Head", hit.HurtPart);
            // The hit carries the chosen character's own collider, not the collider of the skipped
            // or the far candidate.
            Assert.Same(chosen.CharacterHurtBox.GetComponent<BoxCollider2D>(), hit.Collider2D);
        }
    }

    [Fact]
    public void DamageEventPutsTheBoxEffectJustAboveTheDamagedCharacterKeepingItsSpread()
    {
        using (GameHost host = new GameHost().Start())
        using (new LetBoxesExpire())
        {
            // Loading by path gives the same placeholder each time, so the renderers added here
            // are on the object the box's effect loads for CombatSpark.
            GameObject effect = (GameObject)Resources.Load("Prefab/Effect/CombatSpark", typeof(GameObject));
            host.Make("Low", effect.transform).AddComponent<ParticleSystemRenderer>().sortingOrder = 3;
            host.Make("High", effect.transform).AddComponent<ParticleSystemRenderer>().sortingOrder = 5;
            Character owner = Spawn(host, "10001", TeamType.Player, 0);
            // Starting at 10 keeps the target out of the box's reach until it is moved in.
            Character target = Spawn(host, "10101", TeamType.Opponent, 10);
            // The effect's sorting is measured from this order.
            target.SkeletonController.SortingOrder = 40;
            DamageBoxData data = Box("CombatEffect");
            data.effectResourcePath = "CombatSpark";
            data.particleDuration = 0.2f;
            DamageBoxInfo info = Info();

            DamageBox_Warrior.CreateDamageBox(data, owner, info);
            // DamageBoxEffect subscribes one frame after the box is made, so the target walks in then.
            GameHost.Frames(1);
            target.transform.position = new Vector3(0.5f, 0, 0);
            GameHost.Frames(1);

            ParticleSystemRenderer[] renderers = info.DamageBoxEffectGameObject.GetComponentsInChildren<ParticleSystemRenderer>();
            Assert.Equal(OpponentHp - Hit, Hp(target));
            // The lowest renderer goes one above the target's 40, and the gap of 2 between 3 and 5
            // is kept: 41 and 43.
            Assert.Equal(new[] { 41, 43 }, Array.ConvertAll(renderers, r => r.sortingOrder));
            Assert.All(renderers, r => Assert.Equal("Monster", r.sortingLayerName));
        }
    }
}
