/*
 * Plain holder for a mediation result and situation text with their codes; every field starts
 * null.
 */
using SelriLia.Meeting;
using System.Windows;

namespace SelriLia.Mediation
{
internal class MediationResult
{
	public string result;
	public string situation;
	public string resultCode;
	public string situationCode;
	public MediationResult ()
	{
    }
}
}
