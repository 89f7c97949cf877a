/*
 * Holds per-character tuning on each player prefab; PlayerJump reads its charge range and rate,
 * colors, double-jump flag, spin and effect.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class PlayerProperties : MonoBehaviour {
	
	public Color chargedColor;
	public double minCharge;
	public double maxCharge;
	public double chargeSpeedIncrPerSec;
	public bool doubleJump;
	public bool randomChargedColor;
	
	public string blockName;
	public string blockDesc;
	public ParticleSystem jumpEffect;
	public Color platformColor;
	public Color backGroundColor;
	public Color TextColor;
	
	public int pointMultiplier = 1;
	public double spinMultiplier = 1;
}
