  /*
   * Drives the in-game equipment HUD: an icon of the item in the hand slot, with the key of a
   * shortcut bound to it if there is one, and a bar of shortcut slots. The bar is built in
   * OnStart, with one slot per logical shortcut of the EquipmentPlayerManager. Shortcut events
   * (equipped, unequipped, stack assigned) update the matching bar slot and reset a countdown that
   * fades the bar in. OnUpdate ticks the countdown, and when it expires the bar fades out and
   * slides down. The hand slot's OnItemChanged refreshes the icon. Show and hide share one DOTween
   * sequence, and each kills the previous one before starting.
   */
  using System.Collections.Generic;
  using System.Linq;
  using ElleLia.Core.UI.Logic;
  using ElleLia.VF.Items.Inventory.Equipment.Data;
  using ElleLia.VF.Items.Inventory.Equipment.Logic;
  using ElleLia.VF.Presentation;
  using DG.Tweening;
  using TMPro;
  using UnityEngine;
  using UnityEngine.InputSystem;
  using UnityEngine.UI;
  
  namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
  {
      public class EquipmentHUDController : PanelController
      {
          private EquipmentPlayerManager _playerEquipment;
          private EquipmentSlot _handEquipmentSlot;
          /// <summary>
          /// Holds one entry per shortcut, added in OnStart in the same order as
          /// _playerEquipment.Shortcuts.
          /// </summary>
          private List<EquipmentShortcutHUD> _shortcutSlots;
  
          private Image _selectedItem;
          private GameObject _selectedItemShortcutGO;
          private TextMeshProUGUI _selectedItemShortcutName;
          private CanvasGroup _shortcutsBarCG;
          private float _shortcutsBarVisibleTime;
          /// <summary>
          /// Counts down in seconds from _shortcutsBarVisibleTime. Exactly 0 means idle.
          /// </summary>
          private float _shortcutsBarTimer;
          private Sequence _shortcutsBarFadeSequence;
  
          public EquipmentHUDController(ref PanelControllerBaseData p_baseData, 
              float p_shortcutsBarVisibleTime, EquipmentSlotDefinitionSO p_handSlotDefinition) : base(ref p_baseData)
          {
              _shortcutsBarVisibleTime = p_shortcutsBarVisibleTime;
              _playerEquipment = SceneContainer.Project.Player.GetElement<EquipmentPlayerManager>(true);
              // The hand slot is resolved once here, and the HUD keeps tracking this same slot
              // instance.
              _handEquipmentSlot = _playerEquipment.GetSlotByDefinition(p_handSlotDefinition);
              _shortcutSlots = new List<EquipmentShortcutHUD>();
          }
  
          public override void OnStart()
          {
              base.OnStart();
              // Panel elements 1 to 3 hold the hand icon, the hand item's shortcut key badge and
              // the shortcut bar, so this layout is fixed by index.
              _selectedItem = PanelReferences.PanelElements[1].GetReference<Image>("Tool_Icon");
              _selectedItemShortcutGO = PanelReferences.PanelElements[2].Transform.gameObject;
              _selectedItemShortcutName = PanelReferences.PanelElements[2].GetReference<TextMeshProUGUI>("Shortcut_Key");
              _shortcutsBarCG = PanelReferences.PanelElements[3].GetReference<CanvasGroup>("Canvas_Group");
  
              foreach (var shortcut in _playerEquipment.Shortcuts)
              {
                  var shortcutSlot = PanelReferences.PanelElements[3].AddRuntimeElement().GetComponent<EquipmentShortcutHUD>();
                  // Each bar slot shows its key binding text and starts unhighlighted, with no
                  // icon.
                  shortcutSlot.ShortcutName.SetText(shortcut.Input.Action.GetBindingDisplayString(InputBinding.DisplayStringOptions.DontIncludeInteractions));
                  shortcutSlot.Frame.gameObject.SetActive(true);
                  shortcutSlot.HighlightedFrame.gameObject.SetActive(false);
                  shortcutSlot.ItemIcon.gameObject.SetActive(false);
                  _shortcutSlots.Add(shortcutSlot);
                  
                  // These lambdas capture this iteration's shortcutSlot and shortcut, so each
                  // subscription updates its own bar slot. Because they are anonymous, they cannot
                  // be unsubscribed by reference.
                  shortcut.OnEquipped += () => ShortcutEquippedHandler(shortcutSlot);
                  shortcut.OnUnEquipped += () => ShortcutUnequippedHandler(shortcutSlot);
                  shortcut.OnItemStackAssigned += () => UpdateShortcutHandler(shortcutSlot, shortcut);
              }
              
              _handEquipmentSlot.OnItemChanged += UpdateCurrentItem;
              UpdateCurrentItem(_handEquipmentSlot);
              // Hides the bar instantly at start. The timer is still 0, so the bar stays hidden
              // until the first shortcut event.
              _shortcutsBarFadeSequence?.Kill();
              _shortcutsBarCG.alpha = 0;
          }
  
          public override void OnUpdate()
          {
              base.OnUpdate();
              TickHidingShortcutsBar();
          }
  
          /// <summary>
          /// The argument is ignored and _handEquipmentSlot is always read, which is why
          /// UpdateShortcutHandler can pass null.
          /// </summary>
          private void UpdateCurrentItem(EquipmentSlot slot)
          {
              // With nothing in hand, both the icon and the shortcut key badge are hidden.
              if (_handEquipmentSlot.ItemStack == null)
              {
                  _selectedItem.gameObject.SetActive(false);
                  _selectedItemShortcutGO.SetActive(false);
                  return;
              }
              
              _selectedItem.gameObject.SetActive(true);
              _selectedItem.sprite = _handEquipmentSlot.ItemStack.Item.Icon;
  
              // The key badge shows only if some shortcut holds the stack that is in the hand,
              // compared with ==, and the first match supplies the key text.
              var shortcut = _playerEquipment.Shortcuts.FirstOrDefault(shortcut => shortcut.ItemStack == _handEquipmentSlot.ItemStack);
              if (shortcut == null)
              {
                  _selectedItemShortcutGO.gameObject.SetActive(false);
                  return;
              }
              _selectedItemShortcutGO.gameObject.SetActive(true);
              _selectedItemShortcutName.SetText(shortcut.Input.Action.GetBindingDisplayString(InputBinding.DisplayStringOptions.DontIncludeInteractions));
          }
  
          private void ShortcutUnequippedHandler(EquipmentShortcutHUD p_shortcutSlot)
          {
              // Every shortcut event restarts the countdown at the full visible time. The fade-in
              // runs only when alpha is below 1, so events while the bar is fully shown just
              // extend its visibility.
              _shortcutsBarTimer = _shortcutsBarVisibleTime;
              if (_shortcutsBarCG.alpha < 1)
              {
                  ShowShortcutsBar();
              }
              
              if(p_shortcutSlot == null) return;
              p_shortcutSlot.Frame.gameObject.SetActive(true);
              p_shortcutSlot.HighlightedFrame.gameObject.SetActive(false);
          }
          
          private void ShortcutEquippedHandler(EquipmentShortcutHUD p_shortcutSlot)
          {
              _shortcutsBarTimer = _shortcutsBarVisibleTime;
              if (_shortcutsBarCG.alpha < 1)
              {
                  ShowShortcutsBar();
              }
              
              if(p_shortcutSlot == null) return;
              // Equipping switches to the highlighted frame, and ShortcutUnequippedHandler
              // switches back.
              p_shortcutSlot.Frame.gameObject.SetActive(false);
              p_shortcutSlot.HighlightedFrame.gameObject.SetActive(true);
          }
          
          private void UpdateShortcutHandler(EquipmentShortcutHUD p_shortcutSlot, EquipmentShortcut p_shortcut)
          {
              _shortcutsBarTimer = _shortcutsBarVisibleTime;
              if (_shortcutsBarCG.alpha < 1)
              {
                  ShowShortcutsBar();
              }
              
              // Refreshes the hand display too, because a new assignment can change which shortcut
              // key the hand item shows.
              UpdateCurrentItem(null);
              // Assigning a stack only sets the icon and leaves the frames as they are. Clearing
              // it also resets the frames to unhighlighted and hides the icon.
              if (p_shortcut.ItemStack != null)
              {
                  p_shortcutSlot.ItemIcon.gameObject.SetActive(true);
                  p_shortcutSlot.ItemIcon.sprite = p_shortcut.ItemStack.Item.Icon;
              }
              else
              {
                  p_shortcutSlot.Frame.gameObject.SetActive(true);
                  p_shortcutSlot.HighlightedFrame.gameObject.SetActive(false);
                  p_shortcutSlot.ItemIcon.gameObject.SetActive(false);
              }
          }
  
          private void TickHidingShortcutsBar()
          {
              // The clamp below makes an expiry land on exactly 0, so HideShortcutsBar is
              // triggered once and later ticks return early.
              if(_shortcutsBarTimer == 0) return;
              // For example, with a visible time of 3 and 60 frames per second, the timer drops
              // about 0.0167 per frame and expires after about 180 frames.
              _shortcutsBarTimer -= Time.deltaTime;
              
              if (_shortcutsBarTimer <= 0)
              {
                  _shortcutsBarTimer = Mathf.Max(0, _shortcutsBarTimer);
                  HideShortcutsBar();
              }
          }
  
          private void ShowShortcutsBar()
          {
              // Killing the running sequence stops a hide in progress from lowering alpha further.
              // The tween starts from the current alpha, so a half-faded bar returns to 1 over
              // 0.25 s.
              _shortcutsBarFadeSequence?.Kill();
              _shortcutsBarFadeSequence = DOTween.Sequence();
              _shortcutsBarFadeSequence.Append(DOTween.To(() => _shortcutsBarCG.alpha,
                  value => _shortcutsBarCG.alpha = value,
                  1, 0.25f
              ).SetEase(Ease.OutQuad));
              _shortcutsBarFadeSequence.Play();
          }
          
          private void HideShortcutsBar()
          {
              _shortcutsBarFadeSequence?.Kill();
              _shortcutsBarFadeSequence = DOTween.Sequence();
              _shortcutsBarFadeSequence.Append(DOTween.To(() => _shortcutsBarCG.alpha,
                  value => _shortcutsBarCG.alpha = value,
                  0, 0.45f
              ).SetEase(Ease.InQuart));
              // Append chains the slide after the fade.
              _shortcutsBarFadeSequence.Append(_shortcutsBarCG.transform.DOLocalMoveY(-35, 0.35f)
                  .SetEase(Ease.Linear));
                  
              // Both completion and OnKill below return the bar to its local origin, so a
              // ShowShortcutsBar that interrupts the slide does not leave the bar shifted down.
              _shortcutsBarFadeSequence.OnComplete(() =>
              {
                  _shortcutsBarCG.transform.localPosition = new Vector3(0, 0);
              });
              _shortcutsBarFadeSequence.OnKill(() =>
              {
                  _shortcutsBarCG.transform.localPosition = new Vector3(0, 0);
              });
              _shortcutsBarFadeSequence.Play();
          }
      }
  }
