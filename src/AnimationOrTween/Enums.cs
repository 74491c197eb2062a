using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// How the tween should be triggered.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// The On...True and On...False values fire only on the matching state change, while the
        /// plain ones fire on both.
        /// </summary>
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
    /// The direction that the tweening can play in.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The values are signed, so a direction can be multiplied or negated, and Toggle is 0.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do if the tweener's GameObject happens to be inactive when attempting to play a tween.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Chooses whether a tween on an inactive object is skipped, enables the object first, or
        /// plays regardless.
        /// </summary>
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    /// <summary>
    /// What to do with the tweener's GameObject after the tween completes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// The sign matches Direction, so it disables after the tween ends in that direction, and 0
        /// never disables.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
