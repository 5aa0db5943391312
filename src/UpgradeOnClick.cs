/*
 * On click, sets this button's index as the shown upgrade and moves there.
 */
using UnityEngine;

public class UpgradeOnClick : MonoBehaviour
{

		public MyCarUpgradeMenu mycarupgrademenu;
		public int MyIndex;

		void OnClick ()
		{
				mycarupgrademenu.OnScreenUpgrade = MyIndex;
				mycarupgrademenu.MoveToUpgrade (MyIndex);
		}
}
