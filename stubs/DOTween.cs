// Stand-in for DOTween, the tweening package: the scripts import it and call nothing in it.
namespace DG.Tweening
{
}
