/*
 * Tints the hero's Spine materials. FlashHurt turns them red for 0.1 s, and FlashRevive runs a
 * timed sequence that ends by calling HeroControlBase.SetIsGod(false). LateUpdate drives both
 * effects each frame.
 */
using UnityEngine;

public class FlashAction : MonoBehaviour
{
	public SkeletonAnimation currentAnimation;

	private bool isHurt;
	private float hurtDelayTime = 0.1f;
	private float hurtTimeIndex;

	private bool isRevive;
	private float reviveDelayTime = 0.5f;
	private float reviveTimeIndex;
	private int reviveFlashIndex;
	private int reviveFlashNum = 10;
	
	private Material[] _materials;
	
	private HeroControlBase _heroControlBase;
	
	void Start()
	{
		// Renderer.materials gives this renderer's own material instances, so colour changes
		// affect only this renderer.
		_materials = currentAnimation.renderer.materials;
		
		_heroControlBase = this.gameObject.GetComponent<HeroControlBase>();
	}
	
	void LateUpdate()
	{
		if(isHurt) HurtAction();
		if(isRevive) ReviveAction();
	}

	public void FlashHurt()
	{
		isHurt = true;
		hurtTimeIndex = hurtDelayTime;
	}
	
	void HurtAction()
	{
		if(isHurt)
		{
			hurtTimeIndex -= Time.deltaTime;
			
			for(int i=0; i<_materials.Length; i++)
			{
				_materials[i].SetColor("_Color",Color.red);
				// Red is applied every frame and replaced by white only on the frame the timer
				// runs out.
				if(hurtTimeIndex <= 0)
				{
					_materials[i].SetColor("_Color",Color.white);
				}
			}
			if(hurtTimeIndex <= 0)
			{
				hurtTimeIndex = hurtDelayTime;
				isHurt = false;
			}
		}
	}
	
	public void FlashRevive()
	{
		isRevive = true;
		reviveTimeIndex = reviveDelayTime;
		reviveFlashIndex = 0;
	}
	
	void ReviveAction()
	{
		
		if(isRevive)
		{
			reviveTimeIndex -= Time.deltaTime;
			
			for(int i=0; i<_materials.Length; i++)
			{
				if(reviveFlashIndex % 2 == 1)
				{
					_materials[i].SetColor("_Color",Color.white);
				}else{
					_materials[i].SetColor("_Color",Color.white);
				}
				
				// Each time the 0.5 s timer runs out, the flash counter advances. When it reaches
				// reviveFlashNum (10), the colour is reset, invincibility ends and the counters
				// are reset for the next FlashRevive.
				if(reviveTimeIndex <= 0)
				{
					reviveTimeIndex = reviveDelayTime;
					reviveFlashIndex ++;

					if(reviveFlashIndex >= reviveFlashNum)
					{
						_materials[i].SetColor("_Color",Color.white);
						_heroControlBase.SetIsGod(false);
						isRevive = false;
						reviveFlashIndex = 0;
						reviveTimeIndex = reviveDelayTime;
					}
				}	
			}
		}
	
	}
}
