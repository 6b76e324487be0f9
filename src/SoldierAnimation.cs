/*
 * Soldier animation setup on top of the shared combatant animation. When set is true, Awake gives
 * each named clip of selfAnimation its wrap mode, lifts hit reactions and four death clips onto
 * higher layers, and masks hit reactions (and optionally the fire clips) to upper-body bones.
 * Every named clip must exist, because indexing a missing clip yields null and the assignment on
 * it then throws.
 */
using UnityEngine;

public class SoldierAnimation : CombatantAnimation
{
    /// <summary>
    /// When true, the two stand fire clips are limited to the neck bone and the bones under it.
    /// </summary>
    public bool mixingTransform;
    /// <summary>
    /// Set to false to skip all of this setup and keep the clips as they are.
    /// </summary>
    public bool set = true;
	public override void Awake()
	{   
		// Base setup runs before any clip is touched.
		base.Awake();
        if (set)
        {
            // ClampForever holds the last frame and keeps the state active, so a change pose stays
            // until another clip replaces it.
            this.selfAnimation["crouch_change_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["crouch_change_right"].wrapMode = WrapMode.ClampForever;
            // Crouch movement and crouch shooting loop until something else is played.
            this.selfAnimation["crouch_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_right"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_front"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_front_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_front_right"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_shoot_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_shoot_right"].wrapMode = WrapMode.Loop;
            // Getting up plays a single time and then stops.
            this.selfAnimation["crouch2stand_left"].wrapMode = WrapMode.Once;
            this.selfAnimation["crouch2stand_right"].wrapMode = WrapMode.Once;
            this.selfAnimation["crouch2run_right"].wrapMode = WrapMode.ClampForever;
            // Leg change variants hold their final pose, like the crouch changes.
            this.selfAnimation["changeleg_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["changeleg_right"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["changeleg_left02"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["changeleg_right02"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["changeleg_left03"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["changeleg_right03"].wrapMode = WrapMode.ClampForever;
            // Hit reactions play once; below they are also put on layer 10 and masked to the upper
            // body.
            this.selfAnimation["hited_idle_left"].wrapMode = WrapMode.Once;
            this.selfAnimation["hited_idle_right"].wrapMode = WrapMode.Once;
            this.selfAnimation["hited_shoot_left"].wrapMode = WrapMode.Once;
            this.selfAnimation["hited_shoot_right"].wrapMode = WrapMode.Once;
            // Reloads loop, so they repeat until stopped.
            this.selfAnimation["crouch_reload_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["crouch_reload_right"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_reload_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_reload_right"].wrapMode = WrapMode.Loop;
            // All nine idle variants loop.
            this.selfAnimation["idle_01"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_02"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_03"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_04"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_05"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_06"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_07"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_08"].wrapMode = WrapMode.Loop;
            this.selfAnimation["idle_09"].wrapMode = WrapMode.Loop;
            // run2crouch_left loops, unlike crouch2stand and crouch2run, which play once or hold.
            this.selfAnimation["run2crouch_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_change_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["stand_change_right"].wrapMode = WrapMode.ClampForever;
            // Turning out of shooting and single fire shots play once.
            this.selfAnimation["stand_shoot2change_left"].wrapMode = WrapMode.Once;
            this.selfAnimation["stand_shoot2change_right"].wrapMode = WrapMode.Once;
            this.selfAnimation["stand_fire_left"].wrapMode = WrapMode.Once;
            this.selfAnimation["stand_fire_right"].wrapMode = WrapMode.Once;
            // Stand, run and continuous shooting poses loop.
            this.selfAnimation["stand_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_right"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_run_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_run_right"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_shoot_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["stand_shoot_right"].wrapMode = WrapMode.Loop;
            // Throws and RPG shots hold their last frame until replaced.
            this.selfAnimation["crouch_throw_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["crouch_throw_right"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["stand_RPG_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["stand_RPG_right"].wrapMode = WrapMode.ClampForever;
            // The gatling gun clip loops.
            this.selfAnimation["gatlinggun_01"].wrapMode = WrapMode.Loop;
            // Death clips hold their final frame, so the last pose stays.
            this.selfAnimation["special_crouch2dead_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_crouch2dead_right"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_crouch2dead_back"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_back"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_back02"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_back03"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_back04"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_run2dead_01"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_front"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_left"].wrapMode = WrapMode.ClampForever;
            this.selfAnimation["special_stand2dead_right"].wrapMode = WrapMode.ClampForever;
            // The H1 and H2 runs and the TNT idle and run loop.
            this.selfAnimation["H1run_01"].wrapMode = WrapMode.Loop;
            this.selfAnimation["H2run_01"].wrapMode = WrapMode.Loop;
            this.selfAnimation["TNT_idle_left"].wrapMode = WrapMode.Loop;
            this.selfAnimation["TNT_run_left"].wrapMode = WrapMode.Loop;
            // Layer 10 lets hit reactions take priority over clips on lower layers wherever their
            // bones overlap.
            this.selfAnimation["hited_idle_left"].layer = 10;
            this.selfAnimation["hited_idle_right"].layer = 10;
            this.selfAnimation["hited_shoot_left"].layer = 10;
            this.selfAnimation["hited_shoot_right"].layer = 10;
            // Layer 999 puts these four deaths above the hit reactions; the other death clips keep
            // their existing layer.
            this.selfAnimation["special_crouch2dead_left"].layer = 999;
            this.selfAnimation["special_crouch2dead_right"].layer = 999;
            this.selfAnimation["special_crouch2dead_back"].layer = 999;
            this.selfAnimation["special_stand2dead_back"].layer = 999;
            if (mixingTransform)
            {
                // The bone path must match the rig hierarchy exactly. The mixing transform covers
                // the neck and every bone under it.
                this.selfAnimation["stand_fire_left"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck"));
                this.selfAnimation["stand_fire_right"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck"));
            }
            // Hit reactions drive only Spine1 and the bones under it, so lower-layer clips still
            // move the pelvis and legs.
            this.selfAnimation["hited_idle_left"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"));
            this.selfAnimation["hited_idle_right"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"));
            this.selfAnimation["hited_shoot_left"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"));
            this.selfAnimation["hited_shoot_right"].AddMixingTransform(this.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"));
        }
	}
}
