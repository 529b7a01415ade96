// The device SDK's namespace: GameMain imports it and uses nothing from it.
namespace Sdk
{
}
