using DG.Tweening;
using UnityEngine;

/// <summary>
/// Creates a flying score popup for each static Hited event from a dart target. It spawns the
/// prefab at the hit point, gives the text a random color and a label based on the score, pushes it
/// upward, and fades and destroys it over _timeFly seconds. The protected virtual steps let
/// subclasses change the label and force.
/// </summary>
public class FlyScoreSpawner : EvsatraBehaviour
{
	[SerializeField]
	private GameObject _flyScorePrefab;
	[SerializeField]
	protected RandomTextAndColor _textAndColor;

	/// <summary>
	/// Holds the most recently spawned popup; each hit replaces it.
	/// </summary>
	private FlyScore flyScore;


    [SerializeField]
    protected float _flyPower = 15;

   
    [SerializeField]
    protected float _randomPower = 10;


    [SerializeField]
    private float _timeFly = 5;

    protected FlyScore CurrentFlyScore
    {
        get { return flyScore; }
    }

    protected virtual void Start () {

		// Static event: this instance stays subscribed until OnDestroy removes the handler.
		HitHandlerOfDartsTarget.Hited +=CreateFlyScore;
	}

	protected void CreateFlyScore(int score, Vector3 positionHit)
	{
	    flyScore = Instantiate(_flyScorePrefab, positionHit, Quaternion.identity)
			.GetComponent<FlyScore>();

		SetColor(flyScore.TextMesh);
		SetScore(flyScore.TextMesh, score);
		AddForce(flyScore.Rigidbody);
		AddFadeEffect(flyScore.Renderer);
	}

	private void SetColor(TextMesh mesh)
	{
		mesh.color = _textAndColor.RandomColor;
	}

	private void AddFadeEffect(Renderer renderrer)
	{
		// Renderer.material gives this renderer its own material copy. That copy is faded and then
		// destroyed with the object, so other popups are not affected.
		renderrer.material.DOFade(0, _timeFly);
		Destroy(renderrer.material, _timeFly);
		Destroy(renderrer.gameObject, _timeFly);
	}

    protected virtual void SetScore(TextMesh textMesh, int score)
    {
        // A score of exactly 50 gets a special message and 1.5x font size, for example 30 to 45.
        // Above 50, the number and a common message get +1/3 font size, for example 30 to 40 with
        // integer division. Anything lower shows only the number.
        if (score == 50)
        {
            textMesh.text = _textAndColor.RandomSuperMessage;
            textMesh.fontSize += textMesh.fontSize / 2;
        }
        else if (score > 50)
        {
            textMesh.text = string.Format("{0}! {1}", score, _textAndColor.RandomCommonMessage);
            textMesh.fontSize += textMesh.fontSize / 3;
        }
        else
        {
            textMesh.text = score.ToString();
        }
	}

    protected virtual void AddForce(Rigidbody rigidBody)
    {
        // Steady lift of _flyPower upward plus a random offset of up to _randomPower in any
        // direction, applied as acceleration so the mass does not matter.
        Vector3 forceToFly = _flyPower * Vector3.up + _randomPower * Random.insideUnitSphere;
        rigidBody.AddForce(forceToFly, ForceMode.Acceleration);
    }

   protected virtual void OnDestroy()
    {
        HitHandlerOfDartsTarget.Hited -= CreateFlyScore;
    }
}
