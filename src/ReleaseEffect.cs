/*
 * A pooled UI image that flies from one screen point to another when a ball, bomb or coin is
 * released, then reports the flight's end and returns itself to its pool. Each ShowReleaseEffect
 * overload resets the stored flight state, picks a sprite from ResourceManager, and starts either
 * tweenPos or tweenPosNormal together with tweenScale. Init must have hooked both position tweens
 * to OnFinishedReleaseEffect, which stops any running coroutine and runs
 * PlayFinishedReleaseEffect. That coroutine hides the image and trail, passes the stored state to
 * UIManager, shows finishEffect for 0.3 seconds and pushes the object back into the pool set by
 * the last Show call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uTools;
using UnityEngine.UI;

public class ReleaseEffect : MonoBehaviour {

	/// <summary>
	/// Carries the straight flight to toPos, and coin flights.
	/// </summary>
	[SerializeField] private TweenPosition tweenPos;
	/// <summary>
	/// Carries the side-arc flight used for plain colour balls sent to y 900 or above.
	/// </summary>
	[SerializeField] private TweenPosition tweenPosNormal;
	[SerializeField] private TweenScale tweenScale;

	[SerializeField] private Image imageBall;

	/// <summary>
	/// Set by every Show call and read at finish to choose which UIManager.OnFinishedReleaseEffect
	/// overload is called.
	/// </summary>
	[SerializeField] private DataMaster.BallType ballType;
	[SerializeField] private DataMaster.BombType bombType;

	/// <summary>
	/// Replaced by every Show call, and used by PlayFinishedReleaseEffect to push this object back.
	/// </summary>
	[SerializeField] private GameObjectPool pool;

	[SerializeField] private GameObject batAnim;

	[SerializeField] private GameObject finishEffect;

	[SerializeField] private TrailRenderer trail;

	/// <summary>
	/// Copied from the Ball or reset to defaults at launch, then passed unchanged to UIManager when
	/// the flight ends.
	/// </summary>
	private int ballHp;
	private bool isDiffuseEffect;
	private bool isCoverFrog;
	private bool isCoverWeb;
	private bool isBatBox;
	private bool isGhostBox;
	private bool isIceBall;
	private bool isSnowBall;
	private bool isLockBall;
	private bool isTimeBomb;
	private Ball targetBall;
	private WaitForSeconds delay;

	// Use this for initialization
	void Start () {
		Init();
	}

	/// <summary>
	/// Called from Start; registering the listener on both position tweens means whichever tween
	/// carries a flight triggers the same finish sequence.
	/// </summary>
	public void Init() {
		batAnim.SetActive(false);
		finishEffect.SetActive(false);
		trail.enabled = false;
		delay = new WaitForSeconds(0.02f);
		if (tweenPos) {
			tweenPos.onFinished.AddListener(OnFinishedReleaseEffect);
		}
		if (tweenPosNormal) {
			tweenPosNormal.onFinished.AddListener(OnFinishedReleaseEffect);
		}
	}

	/// <summary>
	/// Launches a colour key or Over icon with no Ball behind it, so every stored flag is cleared
	/// and a reused pooled object reports no state left from its last flight.
	/// </summary>
	public void ShowReleaseEffect(GameObjectPool pool, DataMaster.BallType ballType, Vector2 fromPos, Vector2 toPos, bool isGoToLeft = true) {
		
		this.pool = pool;
		bombType = DataMaster.BombType.End;
		this.ballType = ballType;
		ballHp = 0;
		isCoverFrog = false;
		isCoverWeb = false;
		isBatBox = false;
		isGhostBox = false;
		isIceBall = false;
		isSnowBall = false;
		isDiffuseEffect = false;
		isLockBall = false;
		isTimeBomb = false;
		targetBall = null;

		imageBall.enabled = true;
		batAnim.SetActive(false);
		finishEffect.SetActive(false);
		trail.enabled = true;

		switch (ballType) {
			case DataMaster.BallType.Yellow:
				// reaperBallKeySprites is read at indexes 0 to 4 in the order Yellow, Green, Blue,
				// Puple, White.
				imageBall.sprite = ResourceManager.getInstance.reaperBallKeySprites[0];
				break;
			case DataMaster.BallType.Green:
				imageBall.sprite = ResourceManager.getInstance.reaperBallKeySprites[1];
				break;
			case DataMaster.BallType.Blue:
				imageBall.sprite = ResourceManager.getInstance.reaperBallKeySprites[2];
				break;
			case DataMaster.BallType.Puple:
				imageBall.sprite = ResourceManager.getInstance.reaperBallKeySprites[3];
				break;
			case DataMaster.BallType.White:
				imageBall.sprite = ResourceManager.getInstance.reaperBallKeySprites[4];
				break;
			case DataMaster.BallType.Over:
				imageBall.sprite = ResourceManager.getInstance.overIconSprite;
				break;
			default:
				// Any other type returns here, before a sprite is set or a tween is started.
				return;
		}

		imageBall.SetNativeSize();
		// Only the five plain colour types (below BallType.End) with a target y of exactly 900
		// take the side arc; every other call flies straight to toPos.
		if (ballType < DataMaster.BallType.End && toPos.y == 900f) {
			if (tweenPosNormal) {
				// With isGoToLeft true the target becomes x -480 and a random y from 360 to 480,
				// so the ball lands near the left side instead of at toPos.
				toPos.x = isGoToLeft ? -480f : 480f;
				toPos.y = UnityEngine.Random.Range(360f, 480f);
				tweenPosNormal.delay = 0f;
				tweenPosNormal.duration = 0.8f;
				tweenPosNormal.from = fromPos;
				tweenPosNormal.to = toPos;
				tweenPosNormal.ResetToBeginning();
				tweenPosNormal.PlayForward();
			}
			if (tweenScale) {
				tweenScale.delay = 0f;
				tweenScale.duration = 1f;
				tweenScale.from = new Vector3(1.5f, 1.5f, 1f);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
		} else {
			if (tweenPos) {
				tweenPos.delay = 0f;
				// Bomb flies in 0.4 seconds, every other type in 0.8.
				tweenPos.duration = ballType == DataMaster.BallType.Bomb ? 0.4f : 0.8f;
				tweenPos.from = fromPos;
				tweenPos.to = toPos;
				tweenPos.ResetToBeginning();
				tweenPos.PlayForward();
			}
			if (tweenScale) {
				tweenScale.delay = 0f;
				tweenScale.duration = 1f;
				tweenScale.from = new Vector3(2f, 2f, 1f);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
		}
	}

	/// <summary>
	/// Launches a bomb or boss image, so ballType is forced to Bomb and the finish reports only
	/// bombType.
	/// </summary>
	public void ShowReleaseEffect(GameObjectPool pool, Vector2 fromPos, Vector2 toPos, DataMaster.BombType bombType = DataMaster.BombType.End, Sprite spriteBoss = null) {
		
		this.pool = pool;
		this.bombType = bombType;
		ballType = DataMaster.BallType.Bomb;
		ballHp = 0;
		isCoverFrog = false;
		isCoverWeb = false;
		isBatBox = false;
		isGhostBox = false;
		isIceBall = false;
		isSnowBall = false;
		isDiffuseEffect = false;
		isLockBall = false;
		isTimeBomb = false;
		targetBall = null;

		imageBall.enabled = true;
		batAnim.SetActive(false);
		finishEffect.SetActive(false);
		trail.enabled = true;
		int index = 0;

		// With End and no spriteBoss the image keeps whatever sprite it last showed.
		if (bombType == DataMaster.BombType.End) {
			if (spriteBoss) {
				imageBall.sprite = spriteBoss;
			}
		} else {
			index = (int)bombType;
			// An index past the array falls back to 0; with three sprites and bombType value 5,
			// the first sprite is shown.
			if (index >= ResourceManager.getInstance.ufoHitBallSprites.Length) {
				index = 0;
			}
			imageBall.sprite = ResourceManager.getInstance.ufoHitBallSprites[index];
		}

		imageBall.SetNativeSize();

		if (tweenPos) {
			tweenPos.delay = 0f;
			tweenPos.duration = 0.8f;
			tweenPos.from = fromPos;
			tweenPos.to = toPos;
			tweenPos.ResetToBeginning();
			tweenPos.PlayForward();
		}
		if (tweenScale) {
			tweenScale.delay = 0f;
			tweenScale.duration = 1f;
			tweenScale.from = new Vector3(2f, 2f, 1f);
			tweenScale.ResetToBeginning();
			tweenScale.PlayForward();
		}
	}

	/// <summary>
	/// Launches an image of a real Ball, copying its HP, covers and box kinds so the finish call
	/// can act on them after the flight.
	/// </summary>
	public void ShowReleaseEffect(GameObjectPool pool, Ball ball, Vector2 fromPos, Vector2 toPos, bool isGoToLeft = true, bool isDiffuseEffect = false, Ball targetBall = null, DataMaster.BombType bombType = DataMaster.BombType.End, Sprite spritePick = null) {
		
		this.pool = pool;
		this.bombType = bombType;
		ballType = ball.BallType;
		ballHp = ball.Hp;
		isCoverFrog = ball.isCoverFrog;
		isCoverWeb = ball.isCoverWeb;
		isBatBox = ball.isBatBox;
		isGhostBox = ball.isGhostBox;
		isIceBall = ball.isIceBall;
		isSnowBall = ball.isSnowBall;
		this.isDiffuseEffect = isDiffuseEffect;
		// Only whether the counts are above zero is kept, not the counts.
		isLockBall = ball.lockCount > 0;
		isTimeBomb = ball.timeCount > 0;
		this.targetBall = targetBall;

		batAnim.SetActive(false);
		finishEffect.SetActive(false);
		imageBall.enabled = true;
		trail.enabled = true;

		switch (ballType) {
			case DataMaster.BallType.Yellow:
			case DataMaster.BallType.Green:
			case DataMaster.BallType.Blue:
			case DataMaster.BallType.Puple:
			case DataMaster.BallType.White:
				// A ball with HP shows its cover, with frog taking precedence over web; at zero HP
				// the colour sprite is read by the enum's numeric value.
				if (ball.Hp > 0) {
					if (ball.isCoverFrog) {
						imageBall.sprite = ResourceManager.getInstance.ballFrogIcon;
					} else if (ball.isCoverWeb) {
						imageBall.sprite = ResourceManager.getInstance.webSprite;
					} else {
						imageBall.sprite = ResourceManager.getInstance.ballCoverA;
					}
				} else if (Convert.ToInt32(ballType) < ResourceManager.getInstance.ballSprites.Length) {
					imageBall.sprite = ResourceManager.getInstance.ballSprites[Convert.ToInt32(ballType)];
				}
				break;
			case DataMaster.BallType.Drop:
				if (spritePick != null) {
					imageBall.sprite = spritePick;
				} else {
					imageBall.sprite = ResourceManager.getInstance.seedBallIcon;
				}
				break;
			case DataMaster.BallType.UFO:
				if (isLockBall) {
					// lock ball
					imageBall.sprite = ResourceManager.getInstance.ballLockIconSprite;
				} else if (isTimeBomb) {
					// time bomb ball
					imageBall.sprite = ResourceManager.getInstance.timeBombIconSprite;
				} else {
					// normal ball
					imageBall.sprite = ResourceManager.getInstance.ballUFOCompSprite;
				}
				break;
			case DataMaster.BallType.Bomb:
				if (bombType == DataMaster.BombType.End) {
					imageBall.sprite = ResourceManager.getInstance.itemBombSprite;
				} else if (ResourceManager.getInstance.bombSprites.Length > (int)bombType && (int)bombType >= 0) {
					imageBall.sprite = ResourceManager.getInstance.bombSprites[(int)bombType];
				}
				break;
			case DataMaster.BallType.Over:
				imageBall.sprite = ResourceManager.getInstance.overIconSprite;
				break;
			case DataMaster.BallType.Rock:
				// Checked in the order snow, bat, ghost, ice, plain rock; a bat box hides the
				// image and shows batAnim instead.
				if (ball.isSnowBall) {
					imageBall.sprite = ResourceManager.getInstance.iceDiffuseSprite;
				} else if (ball.isBatBox) {
					batAnim.SetActive(true);
					imageBall.enabled = false;
				} else if (ball.isGhostBox) {
					imageBall.sprite = ResourceManager.getInstance.ghostSprite;
				} else if (ball.isIceBall) {
					imageBall.sprite = isDiffuseEffect ? ResourceManager.getInstance.iceDiffuseSprite : ResourceManager.getInstance.iceSprites[5];
				} else {
					imageBall.sprite = ResourceManager.getInstance.rockSprites[1];
				}
				break;
			case DataMaster.BallType.Boss:
				// Ice and Water bosses set isIceBall or isCoverFrog so the finish call reports
				// them like an ice or frog ball; other boss types keep the previous sprite.
				if (ball.bossType == DataMaster.BossType.Ice) {
					imageBall.sprite = ResourceManager.getInstance.iceDiffuseSprite;
					isIceBall = true;
				} else if (ball.bossType == DataMaster.BossType.Water) {
					imageBall.sprite = ResourceManager.getInstance.ballFrogIcon;
					isCoverFrog = true;
				}
				break;
			case DataMaster.BallType.Link:
				// A Link ball that is not a reaper ball keeps the previous sprite.
				if (ball.isReaperBall) {
					imageBall.sprite = ResourceManager.getInstance.reaperIconSprite;
				}
				break;
			default:
				return;
		}

		imageBall.SetNativeSize();
		// Here y is truncated and compared with at least 900, so 900.7 takes the side arc and
		// 899.9 does not.
		if (ballType < DataMaster.BallType.End && (int)toPos.y >= 900) {
			if (tweenPosNormal) {
				toPos.x = isGoToLeft ? -480f : 480f;
				toPos.y = UnityEngine.Random.Range(360f, 480f);
				tweenPosNormal.delay = 0f;
				tweenPosNormal.duration = 0.8f;
				tweenPosNormal.from = fromPos;
				tweenPosNormal.to = toPos;
				tweenPosNormal.ResetToBeginning();
				tweenPosNormal.PlayForward();
			}
			if (tweenScale) {
				tweenScale.delay = 0f;
				tweenScale.duration = 1f;
				tweenScale.from = new Vector3(1.5f, 1.5f, 1f);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
		} else {
			if (tweenPos) {
				tweenPos.delay = 0f;
				// Bomb takes 0.4 seconds, a diffuse effect 0.6, anything else 0.8.
				tweenPos.duration = ballType == DataMaster.BallType.Bomb ? 0.4f : isDiffuseEffect ? 0.6f : 0.8f;
				tweenPos.from = fromPos;
				tweenPos.to = toPos;
				tweenPos.ResetToBeginning();
				tweenPos.PlayForward();
			}
			if (tweenScale) {
				tweenScale.delay = 0f;
				tweenScale.duration = 1f;
				// A diffuse effect starts at 1.25 times size instead of 2.
				tweenScale.from = isDiffuseEffect ? new Vector3(1.25f, 1.25f, 1f) : new Vector3(2f, 2f, 1f);
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
		}
	}

	/// <summary>
	/// Leaves tweenPos delay and duration as the last flight set them, and clears none of the
	/// stored ball flags.
	/// </summary>
	public void ShowGetCoinEffect(GameObjectPool pool, Vector2 fromPos, Vector3 toPos) {
		
		this.pool = pool;
		// End reports nothing when the flight finishes, and the image and finish effect left by an
		// earlier flight of this pooled object are reset.
		ballType = DataMaster.BallType.End;
		imageBall.enabled = true;
		finishEffect.SetActive(false);
		// The coin starts 125 units above fromPos.
		fromPos += Vector2.up * 125f;
		imageBall.sprite = ResourceManager.getInstance.getCoinSprites[1];
		imageBall.SetNativeSize();
		// Enlarged to 1.5 times the sprite's native size.
		imageBall.rectTransform.sizeDelta *= 1.5f;

		if (tweenPos) {
			tweenPos.from = fromPos;
			tweenPos.to = toPos;
			tweenPos.ResetToBeginning();
			tweenPos.PlayForward();
		}
		if (tweenScale) {
			// The scale tween is only reset, not played, so the coin keeps the tween's start
			// scale.
			tweenScale.ResetToBeginning();
		}
		
		// StartCoroutine needs an active object, so an inactive one flies without the frame
		// animation.
		if (gameObject.activeSelf) {
			StartCoroutine(PlayCoinAnim());
		}
	}
	
	/// <summary>
	/// Shows getCoinSprites 0 through 6 in a loop every 0.02 seconds, so the array needs at least
	/// seven entries; it runs until the object goes inactive or StopAllCoroutines ends it.
	/// </summary>
	private IEnumerator PlayCoinAnim() {
		int index = 0;
		WaitForSeconds delay = new WaitForSeconds(0.02f);
		while (gameObject.activeSelf) {
			imageBall.sprite = ResourceManager.getInstance.getCoinSprites[index];
			index++;
			if (index > 6) {
				index = 0;
			}
			yield return delay;
		}
	}
		
	private void OnFinishedReleaseEffect() {
		
		// Ends the coin frame loop so it cannot overwrite the hidden image or keep running after
		// the object is pooled.
		StopAllCoroutines();
		StartCoroutine(PlayFinishedReleaseEffect());
	}

	private IEnumerator PlayFinishedReleaseEffect() {
		trail.enabled = false;
		imageBall.enabled = false;
		// Every type but Bomb, including End from coin flights, sends the full stored snapshot.
		if (ballType != DataMaster.BallType.Bomb) { 
			UIManager.getInstance.OnFinishedReleaseEffect(ballType, ballHp, isCoverFrog, isCoverWeb, isBatBox, isGhostBox, isIceBall, isSnowBall, isLockBall, isTimeBomb, isDiffuseEffect, targetBall);
		} else {
			UIManager.getInstance.OnFinishedReleaseEffect(bombType);
		}

		finishEffect.SetActive(true);
		yield return new WaitForSeconds(0.3f);

		// Pushed back 0.3 seconds after the finish effect appears, into the pool given by the last
		// Show call.
		pool.Push(gameObject);
	}
}
