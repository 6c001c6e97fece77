// The cameras and billboards: each follow, look-at and facing script on the engine stand-in,
// run once against a target that walks and turns, then stands.
using System;
using UnityEngine;
using Xunit;

public class CamarasTests
{
    /// <summary>
    /// Puts a new script of type T on its own object at posicion, then sets its public fields by
    /// name through reflection. A name that isn't a public field gives null from GetField, and the
    /// SetValue call then throws.
    /// </summary>
    static T Pon<T>(string name, Vector3 posicion, params (string campo, object valor)[] campos) where T : MonoBehaviour, new()
    {
        T script = new GameObject(name).AddComponent<T>();
        script.transform.position = posicion;
        foreach ((string campo, object valor) in campos) typeof(T).GetField(campo).SetValue(script, valor);
        return script;
    }

    static Transform Hijo(string name, GameObject padre, Vector3 local)
    {
        Transform hijo = new GameObject(name).transform;
        // The parent is set before localPosition, so the local value is taken in the parent's
        // frame: a child of peaton at (0, 1.5, 0) stays 1.5 above it as peaton walks and turns.
        hijo.parent = padre.transform;
        hijo.localPosition = local;
        return hijo;
    }

    static void Cerca(Vector3 esperado, Vector3 valor) { Assert.True((esperado - valor).magnitude < 1e-3f, esperado + " != " + valor); }

    /// <summary>Faces <paramref name="hacia"/> turning only about y.</summary>
    static void Mira(Transform t, Vector3 hacia)
    {
        Vector3 d = hacia - t.position;
        // Only the horizontal part of the direction is compared, so a forward tilted up or down
        // fails the check.
        Cerca(new Vector3(d.x, 0, d.z).normalized, t.forward);
    }

    [Fact]
    public void EachCameraAndBillboardFollowsOrFacesTheMovingTarget()
    {
        Host.Reset();
        GameObject peaton = new GameObject("peaton");
        Transform pivot = Hijo("pivot", peaton, new Vector3(0, 1.5f, 0)), nene = Hijo("NENE", peaton, Vector3.zero);
        Hijo("YOESPERA", peaton, new Vector3(0, 2, 0));
        new GameObject("Prometeus").transform.rotation = Quaternion.Euler(40, 0, 0);
        Transform t = peaton.transform;
        Vector3 desde = new Vector3(0, 5, -10), detras = new Vector3(0, 2, -5);
        MonoBehaviour[] sigue =
        {
            Pon<CameraFollowController>("follow", desde, ("objectToFollow", t), ("offset", detras)),
            Pon<CamaraBicicleta>("bicicleta", desde, ("objectToFollow", t), ("offset", detras)),
            Pon<CamaraPatinete>("patinete", desde, ("objectToFollow", t), ("offset", detras)),
            Pon<CamaraCoche>("coche", desde, ("objectToFollow", t), ("offset", detras)),
        };
        // The billboard cartel is checked against this camera's position below, so the first
        // follow camera carries the Camera and the MainCamera tag.
        sigue[0].gameObject.AddComponent<Camera>().gameObject.tag = "MainCamera";
        // Distance 6 and height 3 by default.
        MonoBehaviour[] detrasA6 = { Pon<CamaraPeaton>("peatonCam", desde, ("target", t)), Pon<smoothFollowC>("smoothC", desde, ("target", t)) };
        SmoothFollow smooth = Pon<SmoothFollow>("smooth", desde, ("target", t), ("subStepsH", 10f), ("subStepsR", 10f));
        Transform choque = Hijo("camara", pivot.gameObject, new Vector3(0, 0, -4));
        choque.gameObject.AddComponent<CameraCollision>();
        mirarA cartel = Pon<mirarA>("cartel", new Vector3(5, 0, 10));
        miraraYO espera = Pon<miraraYO>("espera", new Vector3(-5, 0, -5));
        mirarANene nene2 = Pon<mirarANene>("nene", new Vector3(1, 0, 1));
        new GameObject("YO");

        Host.Frame();
        // Each follow camera covers followSpeed x 0.02 of the way to its place behind the target.
        foreach (MonoBehaviour c in sigue)
            Cerca(Vector3.Lerp(desde, detras, (float)c.GetType().GetField("followSpeed").GetValue(c) * 0.02f), c.transform.position);
        // Fifty frames of walking 0.1 along x and turning 1.8 degrees about y leave the target at
        // (5, 0, 0), turned 90 degrees to face +x.
        for (int i = 1; i <= 50; i++)
        {
            t.position = new Vector3(0.1f * i, 0, 0);
            t.rotation = Quaternion.Euler(0, 1.8f * i, 0);
            Host.Frame();
        }
        Host.Run(4);

        Vector3 p = t.position;
        foreach (MonoBehaviour c in sigue)
        {
            // The offset is taken in the target's frame: (0, 2, -5) turned 90 degrees about y is
            // (-5, 2, 0), and added to (5, 0, 0) it gives (0, 2, 0).
            Cerca(new Vector3(0, 2, 0), c.transform.position);
            Cerca((p - c.transform.position).normalized, c.transform.forward);
        }
        foreach (MonoBehaviour c in detrasA6)
        {
            // Six behind the target along its forward +x gives 5 - 6 = -1 on x, at height 3.
            Cerca(new Vector3(-1, 3, 0), c.transform.position);
            Cerca((p - c.transform.position).normalized, c.transform.forward);
        }
        // 5.1 behind (its distance grows from 4.5 by 0.1 while under 5); Prometeus's 40 degrees add
        // 0.2 a step against a 0.2 height lerp, which settles 1 above target + 1.
        Cerca(new Vector3(-0.1f, 2, 0), smooth.transform.position);
        Mira(cartel.transform, sigue[0].transform.position);
        Mira(espera.transform, p);
        Mira(nene2.transform, Vector3.zero); // YO
        // Unblocked, the collision camera sits 4 behind the pivot: the pivot is at (5, 1.5, 0),
        // and -4 along its forward +x gives (1, 1.5, 0).
        Cerca(new Vector3(1, 1.5f, 0), choque.position);

        // The wall spans x 3 to 4, between the pivot at x 5 and the camera at x 1, so the camera
        // is drawn in to its near face at x 4. Moved to x 2, the wall spans 1.5 to 2.5 and its
        // near face is at 2.5.
        GameObject pared = Escena.Caja("pared", new Vector3(3.5f, 1.5f, 0), new Vector3(1, 4, 4));
        Host.Frame();
        Cerca(new Vector3(4, 2, 0), choque.position);
        Assert.Equal(new Vector3(0, -1, 0), nene.localPosition);
        pared.transform.position = new Vector3(2, 1.5f, 0);
        Host.Frame();
        Cerca(new Vector3(2.5f, 2, 0), choque.position);
        Assert.Equal(Vector3.zero, nene.localPosition);
        UnityEngine.Object.Destroy(pared);
        // Two frames after Destroy, the camera is expected back at its unblocked place.
        Host.Frames(2);
        Cerca(new Vector3(1, 1.5f, 0), choque.position);
    }
}
