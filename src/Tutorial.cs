/*
 * Shows the step objects one at a time, advancing on each click of this object; after the last
 * step it spawns the end particle and removes itself.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public GameObject[] steps;
    public GameObject particleOnEnd;

    private int currentStep = -1;

	// Use this for initialization
	void Start () {
        // Only mission 0 shows the tutorial; with no persistent data, no step appears until a
        // click.
        if (AmyPersistentData.instance != null)
        {
            if (AmyPersistentData.instance.currentMission != 0)
            {
                Destroy(this.gameObject);
            }
            else
            {
                nextStep();
            }
        }
	}

    void OnMouseUpAsButton()
    {
        nextStep();
    }

    void nextStep()
    {

        // -1 means no step is shown yet.
        if (currentStep != -1)
        {
            steps[currentStep].SetActive(false);
        }

        currentStep++;
        if (currentStep < steps.Length)
        {
            steps[currentStep].SetActive(true);
        }
        else
        {
            Instantiate(particleOnEnd);
            Destroy(this.gameObject);
        }
    }
}
