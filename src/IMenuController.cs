/*
 * Base for menu screens that form a back-navigation chain. Each menu stores the menu it was
 * reached from and shows or hides its own GameObject. It hands switching to MenuManager and plays
 * a click through GameManager. Pressing Escape triggers a switch back.
 */
using UnityEngine;

public abstract class IMenuController : GameController
{

    public IMenuController[] LegalMenus;

    private IMenuController previousMenu ;

    public virtual void setPreviousMenu(IMenuController prevMenu) 
    {

        previousMenu = prevMenu;

    }


    public virtual IMenuController getPreviousMenu()
    {

        return previousMenu;

    }

    public virtual void Activate()
    {

        gameObject.SetActive(true);

    }

    public virtual void Deactivate()
    {

        gameObject.SetActive(false);

    }

         
    public virtual void SwitchNextMenu(IMenuController nextMenu)
    {
		
        MenuManager.Instance.SwitchNextMenu(this,nextMenu);
        GameManager.Instance.PlayButtonClick();

    }

    public virtual void SwitchPreviousMenu()
    {

        MenuManager.Instance.SwitchPreviousMenu(this);
        GameManager.Instance.PlayButtonClick();

    }

    /// <summary>
    /// Empty by default; subclasses override it to react to focus.
    /// </summary>
    public virtual void IsFocus(bool focus)
    {
        
    }

    public virtual  void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Update is virtual, so overrides must call base to keep Escape going back.
            this.SwitchPreviousMenu();

        }
    }
}
