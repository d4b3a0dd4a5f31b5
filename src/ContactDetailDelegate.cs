/*
 * Declares a three-value Mode enum and a delegate carrying first, middle and last names.
 */
namespace PELDEBEX.Client.Entity.ContactDetail {
	public enum Mode {
		New,
		Load,
		Populate
	}
	
	public delegate void ContactNameChangedDelegate(object sender, string firstName, string middleName, string lastName);
}
