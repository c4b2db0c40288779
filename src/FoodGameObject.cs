using UnityEngine;

/// <summary>
/// A food item on the map; a tap on it in the zoom view picks it up (its STColliderButton).
/// </summary>
public class FoodGameObject : MonoBehaviour
{
	public FoodCategory Category;
	public float Radius = 0.3f;
	public bool TreeHugger;
	[HideInInspector]
	public SubFoilageHabitat OriginHabitat;
	/// <summary>
	/// The sphere it grew in; null for thrown food.
	/// </summary>
	[HideInInspector]
	public BioSphere BioSphere;

	void Start()
	{
		STColliderButton button = GetComponent<STColliderButton>();
		button.MainCamera = SingleBehaviour<CameraController>.Instance.zoomviewCamera.camera;
		button.OnSTColliderButtonRelease += OnRelease;
	}

	void OnRelease(STColliderButton b, STTouch touch)
	{
		SingleBehaviour<FoodInventoryController>.Instance.Add(Category);
		SingleBehaviour<SimplyAudio>.Instance.PlayEffect(SingleBehaviour<AudioHub>.Instance.FoodPickup);
		KillMe();
	}

	public void KillMe()
	{
		if (BioSphere != null)
		{
			BioSphere.RemoveFood(this);
		}
		Destroy(gameObject);
	}
}
