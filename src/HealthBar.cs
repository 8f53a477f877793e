using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
  [SerializeField]
  private Slider slider;

  public void SetHealth(float health) { // shows the value on the bar
    slider.value = health;
  }
}
