/*
 * This is the base of the request actions. Each action sets fail and implements Execute, and some
 * use askedPermission to ask for a permission only once.
 */
using Facebook.Unity;
using Facebook.MiniJSON;

public abstract class FacebookAction
{
	protected bool askedPermission = false;
	
	public FacebookAction.ErrorCallack fail = null;
	
	public abstract void Execute();
			
	protected FacebookAction()
	{ }

	public delegate void ErrorCallack(string error);
}
