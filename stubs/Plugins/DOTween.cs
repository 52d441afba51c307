// Stand-in for the DOTween plug-in: nothing of it is called, so only its namespace is here.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
