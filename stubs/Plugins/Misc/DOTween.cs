// Stand-in for DOTween: src only imports its namespace and uses none of its types.
namespace DG.Tweening { }
