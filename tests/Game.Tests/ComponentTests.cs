/*
 * Runs hand-built effect, bone and IK components, plus the Stage1 money counter, and checks their
 * state after a set number of waited steps. Asleep makes each object inactive so that fields can
 * be set before any component wakes, and SetActive(true) then starts them on the same step. The
 * camera is created active, so its orbit is already running.
 */
using System.Collections.Generic;
using System.Reflection;
using Anima2D;
using UnityEngine;
using Xunit;

// Components a scene author places: each put on a new object with its fields set before it wakes.
public class ComponentTests : GameTest
{
    static GameObject Asleep(string name)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, expected + " vs " + actual);
    }

    [Fact]
    public void J42_Effects()
    {
        GameObject looped = Asleep("Looped");
        looped.AddComponent<ParticleSystem>();
        looped.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 0.7f;
        looped.AddComponent<CFX_AutoDestructShuriken>();
        CFX_Demo_Translate move = looped.AddComponent<CFX_Demo_Translate>();
        move.axis = Vector3.right;
        move.speed = 3f;
        GameObject kept = Asleep("Kept");
        kept.AddComponent<ParticleSystem>();
        kept.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        GameObject spin = Asleep("Spin");
        spin.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
        CFX_Demo_RandomDir dir = spin.AddComponent<CFX_Demo_RandomDir>();
        dir.min = new Vector3(0, 0, 10);
        dir.max = new Vector3(0, 0, 20);
        GameObject drifting = Asleep("Drift");
        CFX_Demo_RandomDirectionTranslate drift = drifting.AddComponent<CFX_Demo_RandomDirectionTranslate>();
        drift.axis = Vector3.zero;
        drift.baseDir = Vector3.up;
        drift.speed = 2f;
        drift.gravity = true;
        GameObject cam = new GameObject("Cam");
        cam.transform.position = new Vector3(0, 0, -10);
        CFX_Demo_RotateCamera orbit = cam.AddComponent<CFX_Demo_RotateCamera>();
        orbit.rotationCenter = new GameObject("Center").transform;
        orbit.speed = 90f;
        foreach (GameObject g in new[] { looped, kept, spin, drifting })
        {
            g.SetActive(true);
        }

        Run("wait 1");
        float z = spin.transform.eulerAngles.z;
        // 1.8 is 90 degrees a second over one 0.02-second step, added to the random start angle
        // between 10 and 20.
        Assert.InRange(z, 10f + 1.8f, 20f + 1.8f);
        Assert.NotEqual(0f, looped.transform.eulerAngles.z);
        // After one step the mover has gone 3 × 0.02 = 0.06 along its own rotated right axis.
        Near(looped.transform.rotation * new Vector3(0.06f, 0, 0), looped.transform.position);
        Run("wait 39");
        Assert.False(looped.GetComponent<ParticleSystem>().IsAlive(true));
        Assert.False(move.enabled);
        // Movement stops with the effect after 0.7 seconds, so the object ends 3 × 0.7 = 2.1 from
        // the origin; Assert.True on the object checks it has not been destroyed yet.
        Assert.Equal(2.1f, looped.transform.position.magnitude, 1);
        Assert.True(looped);
        kept.GetComponent<ParticleSystem>().Stop(true);
        Run("wait 10");
        // 88.2 is 49 more steps (39 plus 10) of 1.8, taken modulo 360 because eulerAngles wraps.
        Assert.Equal((z + 88.2f) % 360f, spin.transform.eulerAngles.z, 2);
        Near(new Vector3(0, 2f - 9.81f, 0), drifting.transform.position);
        // Fifty steps at 90 degrees a second turn the camera a quarter of the way around the
        // centre, from (0,0,-10) to (-10,0,0).
        Near(new Vector3(-10, 0, 0), cam.transform.position);
        // rotating is static, so it is set back to true before the asserts to leave other tests
        // unaffected.
        CFX_Demo_RotateCamera.rotating = false;
        Run("wait 10");
        CFX_Demo_RotateCamera.rotating = true;
        Near(new Vector3(-10, 0, 0), cam.transform.position);
        // The looped effect's object is destroyed by now, while OnlyDeactivate leaves kept
        // existing but inactive.
        Assert.False(looped);
        Assert.True(kept);
        Assert.False(kept.activeSelf);
    }

    [Fact]
    public void J43_Anima2D()
    {
        GameObject boneObj = new GameObject("Bone");
        boneObj.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 50);
        Control control = new GameObject("Control").AddComponent<Control>();
        control.bone = boneObj.AddComponent<Bone2D>();
        boneObj.transform.position = new Vector3(2, 3, 0);
        Run("wait 1");
        Assert.Equal(new Vector3(2, 3, 0), control.transform.position);
        // 50 degrees a second for one 0.02-second step gives the 1 degree that the control copies
        // from its bone.
        Assert.Equal(1f, control.transform.eulerAngles.z, 3);
        Bone2D other = new GameObject("Other").AddComponent<Bone2D>();
        other.transform.position = new Vector3(-4, 1, 0);
        control.bone = other;
        Run("wait 1");
        Assert.Equal(new Vector3(-4, 1, 0), control.transform.position);

        GameObject rig = new GameObject("Rig");
        Ik2D first = rig.AddComponent<Ik2D>(), second = rig.AddComponent<Ik2D>(), free = rig.AddComponent<Ik2D>();
        IkGroup group = rig.AddComponent<IkGroup>();
        // m_IkComponents is private, so it is read by reflection. The null entry checks that the
        // group skips it while still disabling first and second, and that free, which it does not
        // list, stays enabled.
        List<Ik2D> list = (List<Ik2D>)typeof(IkGroup).GetField("m_IkComponents", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(group);
        list.AddRange(new[] { first, null, second });
        Run("wait 1");
        Assert.False(first.enabled || second.enabled);
        Assert.True(free.enabled);
    }

    [Fact]
    public void J44_Money()
    {
        Open("Stage1");
        Run("call Money GetMoney 5", "call Money GetMoney 3");
        Assert.Equal("8", Get<UnityEngine.UI.Text>("MoneyText").text);
    }
}
