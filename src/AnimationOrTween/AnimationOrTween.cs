/*
 * Declares enums naming UI trigger events, play direction and the enable and disable rules around
 * playing, with no logic.
 */
using UnityEngine;
namespace AnimationOrTween
{
  public enum Trigger
  {
    OnClick,
    OnHover,
    OnPress,
    OnHoverTrue,
    OnHoverFalse,
    OnPressTrue,
    OnPressFalse,
    OnActivate,
    OnActivateTrue,
    OnActivateFalse,
    OnDoubleClick,
    OnSelect,
    OnSelectTrue,
    OnSelectFalse,
  }

  /// <summary>
  /// Toggle is 0, so Forward falls to 1 and is the opposite of Reverse by sign.
  /// </summary>
  public enum Direction
  {
    Reverse = -1,
    Toggle,
    Forward,
  }

  public enum EnableCondition
  {
    DoNothing,
    EnableThenPlay,
    IgnoreDisabledState,
  }

  public enum DisableCondition
  {
    DisableAfterReverse = -1,
    DoNotDisable,
    DisableAfterForward,
  }
}
