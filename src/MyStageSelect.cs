/*
 * Makes a stage-select button clickable and white when its stage number, taken from the object's
 * name after the first two characters, is at most one past the saved cleared stage.
 */
using UnityEngine;

public class MyStageSelect : MonoBehaviour
{

		int StageNo;

		UI2DSprite Stage;

		Color White = new Color(1.0f,1.0f,1.0f,1.0f);

		void Awake()
		{
				StageNo = int.Parse(gameObject.name.Substring(2));

				Stage = gameObject.GetComponent<UI2DSprite>();

				int ClearStageNo = PlayerPrefs.GetInt("ClearStageNo", 0);

				// With nothing saved (0) nothing changes here, so not even the first stage is
				// unlocked by this check.
				if (ClearStageNo == 0)
						return;

				// With ClearStageNo 3, stages 1 to 4 are enabled.
				if (ClearStageNo + 1 >= StageNo) {
						Stage.GetComponent<Collider2D>().enabled = true;
						Stage.color = White;
				}
		}
}
