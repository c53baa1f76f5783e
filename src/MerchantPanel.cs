/*
 * Fills a fixed set of perk displays with perks from the parent AdventureUIManager and sends the
 * player's pick back to that manager, or null when no perk is taken.
 */
using System.Collections.Generic;
using UnityEngine;

public class MerchantPanel : UIPanel
{
    private AdventureUIManager myManager;
    [SerializeField]
    private Sprite perkIcon;
    [SerializeField]
    private Sprite contractIcon;

    [SerializeField]
    private List<PerkUIDisplay> myDisplayObjs = new List<PerkUIDisplay>();

    public Sprite getPerkIcon { get { return perkIcon; } }
    public Sprite getContractIcon { get { return contractIcon; } }

    private void Awake()
    {
        myManager = GetComponentInParent<AdventureUIManager>();
    }
    public override void ActivatePanel()
    {
        // Looked up again here because Unity runs Awake only once the object is active, and this
        // line runs before SetActive(true).
        myManager = GetComponentInParent<AdventureUIManager>();
        List<MerchantPerk> perkList = myManager.getPerkList();
        // Display i shows perk i, so the perk list needs at least as many entries as there are
        // displays.
        for(int i = 0; i < myDisplayObjs.Count; i ++)
        {
            myDisplayObjs[i].Init(this, perkList[i]);
        }
        gameObject.SetActive(true);
    }

    public override void DeactivatePanel()
    {
        gameObject.SetActive(false);
    }

    public void SelectPerk(MerchantPerk selectedPerk)
    {
        myManager.SelectPerk(selectedPerk);
    }

    public void SelectNoPerk()
    {
        myManager.SelectPerk(null);
    }
}
