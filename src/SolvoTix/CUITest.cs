/*
 * Replays a list of UI interactions in the scene, beginning from Start. Each scenario waits its
 * waitBefore delay through the Timer extension, then clicks its button and schedules the next
 * scenario. Scenarios run strictly one after another because only SimulateClick advances the
 * index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SolvoTix
{
  // Třída pro automatické testování UI.
  // Navěstí se do scény a v editoru se nastaví simulace jednotlivých interakcí s UI.

  public class CUITest : MonoBehaviour
  {
    [Serializable]
    protected struct Scenario
    {
      [Tooltip("Podporuje Button a EventTrigger")]
      public GameObject button;
      public float waitBefore;
    }

    [SerializeField] protected Scenario[] scenarios;
    /// <summary>
    /// Starts at -1 so that the first increment in NextScenario selects index 0.
    /// </summary>
    protected int scenarioIndex = -1;

    protected Scenario CurrentScenario => scenarios[scenarioIndex];

    [SuppressMessage("ReSharper", "UnusedMember.Local")]
    // ReSharper disable once UnusedMember.Local
    protected void Start()
    {
      RunTests();
    }

    public void RunTests()
    {
      Debug.Log("Running UI tests");

      if (scenarios.Length > 0)
      {
        NextScenario();
      }
    }

    protected void NextScenario()
    {
      // After the last scenario the index passes the end of the array, and nothing more is
      // scheduled.
      if (++scenarioIndex < scenarios.Length)
      {
        this.Timer(SimulateClick, CurrentScenario.waitBefore, true);
      }
    }

    protected void SimulateClick()
    {
      var button = CurrentScenario.button;

      // A missing object skips the click but still moves on to the next scenario.
      if (button)
      {
        var uiButton = button.GetComponent<Button>();
        if (uiButton)
        {
          if (uiButton.interactable && uiButton.isActiveAndEnabled)
          {
            try
            {
              uiButton.onClick.Invoke();
            }
            catch (Exception e)
            {
              Debug.LogException(e);
            }
          }
          else
          {
            Debug.LogError($"Cannot click on {uiButton.name} because is not interactable", uiButton.gameObject);
          }
        }

        // Checked separately from Button, so an object that has both gets onClick and the pointer
        // events. Each call has its own catch, so one failure does not block the other.
        var trigger = button.GetComponent<EventTrigger>();
        if (trigger && trigger.isActiveAndEnabled)
        {
          try
          {
            trigger.OnPointerDown(new PointerEventData(null));
          }
          catch (Exception e)
          {
            Debug.LogException(e);
          }

          try
          {
            trigger.OnPointerClick(new PointerEventData(null));
          }
          catch (Exception e)
          {
            Debug.LogException(e);
          }
        }
      }

      NextScenario();
    }
  }
}
