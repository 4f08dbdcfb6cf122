/*
 * Shows the bus saved under the SelectedBus preference when the scene starts. When a Player-tagged
 * collider enters this trigger, it swaps that bus for its Vehicles counterpart on the trailer,
 * plays the Up animation, moves the active target and enables the trailer's CarController, which
 * stays off until then.
 */
using UnityEngine;

public class EnableVehicle : MonoBehaviour
{
  public GameObject maintrialer;
  public GameObject bus1;
  public GameObject bus2;
  public GameObject bus3;
  public GameObject bus4;
  public Animator anim;
  public GameObject backTrialer;
  public BoxCollider BackCol;
  public GameObject[] Vehicles;
  private GameObject selectedBus;
  private int selectedbus;
  public GameObject FakeTruck;
  public GameObject Targt1;
  public GameObject Targt2;

  public GameObject SideWayCollider;
  

  void Start()
  {

    maintrialer.GetComponent<CarController>().enabled = false;
    Time.timeScale = 1;
    // Defaults to bus 1 when no preference is saved; values 1 to 4 pick bus1 to bus4.
    selectedbus = PlayerPrefs.GetInt("SelectedBus",1);
    if (selectedbus == 1) 
    {
      selectedBus = bus1;
    }
    if (selectedbus == 2) 
    {
      selectedBus = bus2;
    }
    if (selectedbus == 3) 
    {
      selectedBus = bus3;
    }
    if (selectedbus == 4) 
    {
      selectedBus = bus4;
    }
    selectedBus.SetActive(true);
  }

  void OnTriggerEnter(Collider col)
  {
    // GetComponentInChildren also matches a collider on the entering object itself.
    if (col.gameObject.GetComponentInChildren<Collider>().tag.Equals("Player")) 
    {
      SideWayCollider.SetActive(false);
      FakeTruck.SetActive(false);
      maintrialer.SetActive(true);
      // Disabling this trigger's box collider stops the swap from running again.
      transform.GetComponent<BoxCollider>().enabled = false;
      Debug.LogWarning("Reached");
      selectedBus.SetActive(false);
      selectedBus.transform.parent = backTrialer.transform;
      // Selection 3 activates Vehicles[2], so the array must follow the same order as bus1 to
      // bus4.
      Vehicles[selectedbus-1].SetActive(true);
      anim.SetTrigger("Up");
      Targt1.SetActive(false);
      Targt2.SetActive(true);
      FindObjectOfType<CameraDefault>().ChangeVehicle();
      maintrialer.GetComponent<CarController>().enabled = true;
      BackCol.isTrigger = false;
    }
  }

}
