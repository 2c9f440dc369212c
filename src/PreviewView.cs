using UnityEngine;
using System.Collections;

/// <summary>
/// The mini-map of the ground: a dot for each batsman, fielder and the ball, and, when the player's
/// side bowls, the button that changes the field setting.
/// </summary>
[System.Serializable]
public class PreviewView : MonoBehaviour
{
	public GameObject BG;
	/// <summary>
	/// Radius of the map on screen, and of the ground it stands for.
	/// </summary>
	public float mapRadius = 60f;
	public float groundRadius = 68.5f;
	public UIStateToggleBtn StrikerDot, NonStrikerDot, BallDot;
	/// <summary>
	/// Fielders 1 to 9, then the bowler and the keeper.
	/// </summary>
	public UIStateToggleBtn[] FielderDots;
	public UIButton FieldBtn;
	
	protected virtual void Awake()
	{
		Hide(true);
	}
	
	protected virtual void Start()
	{
		PageLayout();
		GameModel.instance.SetPreivewView(this);
	}
	
	private void PageLayout()
	{
		UIStateToggleBtn sprite = BG.GetComponent<UIStateToggleBtn>();
		ScoreCardView.ScaleSprite(sprite);
		sprite.controlIsEnabled = false;
		mapRadius = mapRadius * CONTROLLER.MinScaleRatio;
		ScoreCardView.ScaleSprite(FieldBtn);
		FieldBtn.SetValueChangedDelegate(FieldChanged);
	}
	
	public virtual void Hide(bool @bool)
	{
		if (@bool == true)
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		else
			gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
	}
	
	/// <summary>
	/// Each key holds a boxed world position; x and z are drawn from the ground's centre. A dot whose
	/// key is missing is hidden.
	/// </summary>
	public virtual void UpdatePreviewScreen(Hashtable hash)
	{
		PlaceDot(StrikerDot, hash["Striker"]);
		PlaceDot(NonStrikerDot, hash["NonStriker"]);
		PlaceDot(BallDot, hash["Ball"]);
		for (int i = 0; i < FielderDots.Length; i++)
			PlaceDot(FielderDots[i], hash["field_" + (i + 1).ToString("00")]);
	}
	
	private void PlaceDot(UIStateToggleBtn dot, object worldPosition)
	{
		dot.Hide(worldPosition == null);
		if (worldPosition == null)
			return;
		Vector3 world = (Vector3)worldPosition;
		Vector3 pos = dot.transform.localPosition;
		pos.x = BG.transform.localPosition.x + world.x / groundRadius * mapRadius;
		pos.y = BG.transform.localPosition.y + world.z / groundRadius * mapRadius;
		dot.transform.localPosition = pos;
	}
	
	public virtual void hideBtns(bool @bool)
	{
		FieldBtn.Hide(@bool);
	}
	
	/// <summary>
	/// Steps to the next field setting: five under the fielding restriction, ten otherwise.
	/// </summary>
	public virtual void FieldChanged(IUIObject Control)
	{
		int settings = CONTROLLER.PowerPlay ? 5 : 10;
		CONTROLLER.fielderChangeIndex = CONTROLLER.fielderChangeIndex % settings + 1;
		GroundController.instance.ResetFielders();
	}
}
