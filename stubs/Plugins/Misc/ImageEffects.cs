// Stand-in for Standard Assets' image effects: src only imports their namespace and uses none of them (an empty namespace is seen only inside its own assembly, so it sits here, as DOTween's does).
namespace UnityStandardAssets.ImageEffects { }
