/*
 * Drives one road section's renderer through the river-filling missions. Start hides it, sinks its
 * parent or swaps its material depending on the level number, and levels n and n + 7 are handled
 * alike. Later trigger contacts from tagged objects show it, sink or flatten the parent, or apply
 * another material. Each contact starts waitComplete, which reports one finished part to
 * MissionAI.MissionDone after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class StoneInRiver : MonoBehaviour
{
    MeshRenderer stoneMesh;
    public MeshRenderer thisQuad;
    public Material level2;
    public Material level3;
    public Material level4;
    public Material level5;
    public Material level6;
    /// <summary>
    /// The first stoneRemover or level3 to level6 contact sets this, so those branches report at
    /// most one part for this object; the stone branch turns off the collider instead.
    /// </summary>
    bool once = false;
    /// <summary>
    /// Local Y target for the parent, used at start on levels 2 and 9 and again on stone contact.
    /// </summary>
    float height = -195.73f;
    void Start()
    {
        stoneMesh = GetComponent<MeshRenderer>();
        if (Preferences.Instance.Level == 1 || Preferences.Instance.Level == 8)
        {
            stoneMesh.enabled = false;
        }
        if (Preferences.Instance.Level == 2 || Preferences.Instance.Level == 9)
        {
            gameObject.transform.parent.DOLocalMoveY(height, 0.1f);
        }
        // Replaces the Inspector value with the same renderer already held in stoneMesh, so both
        // fields refer to one component.
        thisQuad = GetComponent<MeshRenderer>();
        if (Preferences.Instance.Level == 3 || Preferences.Instance.Level == 10)
        {
            thisQuad.material = level2;
        }
        if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 12)
        {
            thisQuad.material = level3;
        }
        if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 13)
        {
            thisQuad.material = level4;
        }
        if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14)
        {
            thisQuad.material = level5;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        print("Something Triggered");

        if (other.gameObject.tag == "stone")
        {
            stoneMesh.enabled = true;
            // With the collider off, no further trigger contacts arrive, so this branch reports
            // its part only once.
            GetComponent<MeshCollider>().enabled = false;
            transform.parent.DOLocalMoveY(height, 1f);
            StartCoroutine(waitComplete());
            Destroy(other.gameObject);
            GetComponent<StoneInRiver>().enabled = false;
        }
        if (other.gameObject.tag == "stoneRemover")
        {
            if (once)
                return;
            once = true;
            print("Stone Remover Hit");
            transform.parent.DOScaleY(0.01f, 1f);
            gameObject.tag = "Untagged";
            StartCoroutine(waitComplete());
        }
        if (other.tag == "level3")
        {
            if (once)
                return;
            once = true;
            thisQuad.material = level3;
            // The second fade starts when the first ends, so the material goes from 0 to full alpha
            // over 5 seconds.
            thisQuad.material.DOFade(0f, 0.1f).OnComplete(() => thisQuad.material.DOFade(1, 5f));
            StartCoroutine(waitComplete());
        }
        if (other.tag == "level4")
        {
            if (once)
                return;
            once = true;
            thisQuad.material = level4;
            thisQuad.enabled = true;
            StartCoroutine(waitComplete());
        }
        if (other.tag == "level5")
        {
            if (once)
                return;
            once = true;
            thisQuad.material = level5;
            thisQuad.enabled = true;
            StartCoroutine(waitComplete());
        }
        if (other.tag == "level6")
        {
            if (once)
                return;
            once = true;
            thisQuad.material = level6;
            thisQuad.enabled = true;
            StartCoroutine(waitComplete());
        }
    }
    IEnumerator waitComplete()
    {
        // The one-second wait matches the one-second move and scale tweens started next to it, so
        // the part is reported after they end.
        yield return new WaitForSeconds(1f);
        FindObjectOfType<MissionAI>().MissionDone();
    }
}
