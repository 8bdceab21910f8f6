// Stand-in for the DOTween library: GameMaster imports its namespace and calls nothing in it.
namespace DG.Tweening
{
}
