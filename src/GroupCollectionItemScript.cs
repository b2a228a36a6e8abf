/*
 * Handles one slot button in a collection slate. A press sends the slot's sibling index to the
 * GroupCollectionSlate two levels up. Becoming available makes the button clickable and its first
 * child fully opaque and pulsing; otherwise the child is half transparent and still.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;

public class GroupCollectionItemScript : MonoBehaviour {
    float IncreaseToSize = 1.3f, IncreaseSpeed = 0.01f;

    public void Pressed() {
        transform.parent.parent.GetComponent<GroupCollectionSlate>().Pressed(transform.GetSiblingIndex());
    }

    public void SetPresentAvailable(bool available) {
        GetComponent<Button>().interactable = available;
        if (available) {
            transform.GetChild(0).GetComponent<Image>().color = Color.white;
            // Stopping first means repeated calls never run two pulses on the same image.
            StopAllCoroutines();
            StartCoroutine(ShowingAvailable());
        } else {
            transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Each fixed step moves the scale by 0.01, so one swing between 1 and 1.3 takes 30 steps.
    /// MoveTowards lands exactly on the target, which is why the equality checks can flip
    /// direction.
    /// </summary>
    IEnumerator ShowingAvailable() {
        transform.GetChild(0).localScale = new Vector3(1, 1, 1);
        bool increasing = true;
        while (true) {
            if (increasing) {
                transform.GetChild(0).localScale = Vector3.MoveTowards(transform.GetChild(0).localScale, new Vector3(IncreaseToSize, IncreaseToSize, IncreaseToSize), IncreaseSpeed);
                if (transform.GetChild(0).localScale == new Vector3(IncreaseToSize, IncreaseToSize, IncreaseToSize)) {
                    increasing = false;
                }
            } else {
                transform.GetChild(0).localScale = Vector3.MoveTowards(transform.GetChild(0).localScale, new Vector3(1, 1, 1), IncreaseSpeed);
                if (transform.GetChild(0).localScale == new Vector3(1, 1, 1)) {
                    increasing = true;
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }
}
