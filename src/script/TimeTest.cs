/*
 * Shows the value of DateTimeNist.Now in a TextMesh at start, treating any year before 2000 as a
 * failed read.
 */
using UnityEngine;
using System;

public class TimeTest : MonoBehaviour {

    public TextMesh text;

    void Start()
    {
        this.text.text = "Access...";

        DateTime td = DateTimeNist.Now;

        if (td.Year < 2000){
            this.text.text = "Error!!";
        } else {
            this.text.text = td.ToString("yyyy/MM/dd HH:mm:ss");
        }

    }
}
