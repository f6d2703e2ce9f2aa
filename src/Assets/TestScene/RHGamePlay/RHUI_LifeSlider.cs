/*
 * Drives the life bar. Start widens the three bar sprites by level × sizePerLevel. In the playing,
 * sequence or load-complete states, Update steps the displayed life preLife toward logicMgr.HP by
 * sliderAniSpeed per second. While it moves, the inner sprite takes the increase or decrease
 * colour, and on reaching HP it gets back the colour read in Start.
 */
using UnityEngine;

public class RHUI_LifeSlider : MonoBehaviour
{
	public RHGameLogic logicMgr;
	
	public UISlider sliderUI;
	public UISprite outterSlider;
	public UISprite innerSlider;
	public UISprite backSlider;
	
	public Color lifeDecreaseColor;
	public Color lifeIncreaseColor;
	
	float outterSize;
	float innerSize;
	float backSize;
	
	public float sliderAniSpeed = 2;
	public int sizePerLevel = 15;
	
	float preLife;
	
	Color colorOrigin;
	
	RHSMainManager mainMgr;
	// Use this for initialization
	
	void Awake()
	{
		// The manager is cached in Awake, before any Update reads its game state.
		mainMgr = RHSMainManager.Instance;
	}
	
	
	void Start () {
		
		// Example: level 3 with sizePerLevel 15 adds 45 to each sprite's x scale.
		int sizePerLevelTotal = logicMgr.level * sizePerLevel;
	
		outterSize = ScaleRelatively(outterSlider.transform, sizePerLevelTotal);
		innerSize = ScaleRelatively(innerSlider.transform, sizePerLevelTotal);
		backSize = ScaleRelatively(backSlider.transform, sizePerLevelTotal);
		
		colorOrigin = innerSlider.color;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(mainMgr.gameState == GAME_STATE.PLAYING
			|| mainMgr.gameState == GAME_STATE.SEQUENCE
			|| mainMgr.gameState == GAME_STATE.LOAD_COMPLETE)
		{
			if (preLife != logicMgr.HP) {
				UpdateSlider();
			}
		}

	}
	
	void UpdateSlider()
	{
		if (preLife < logicMgr.HP) {
			preLife += sliderAniSpeed * Time.deltaTime;
			innerSlider.color = lifeIncreaseColor;
			if (preLife >= logicMgr.HP) {
				preLife = logicMgr.HP;
				innerSlider.color = colorOrigin;
			}
		} else {
			preLife -= sliderAniSpeed * Time.deltaTime;
			innerSlider.color = lifeDecreaseColor;
			if (preLife <= logicMgr.HP) {
				preLife = logicMgr.HP;
				innerSlider.color = colorOrigin;
			}
		}
		sliderUI.sliderValue = LifeToSliderValue(preLife);
	}
	
	float ScaleRelatively(Transform target, int targetSize)
	{
		Vector3 scale = target.localScale;
		// Adds to the x scale rather than setting it, so the result depends on the scale set in
		// the scene; the new width is returned.
		scale.x += targetSize;
		target.localScale = scale;
		return scale.x;
	}
	
	float LifeToSliderValue(float life)
	{
		// This is the fraction of maximum HP, e.g. preLife 30 of 120 gives 0.25.
		float result = life/logicMgr.GetMaxHP();
		return result;
	}
}
