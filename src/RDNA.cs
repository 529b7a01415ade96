// TagPageObject imports this namespace; no type comes from it.
namespace RDNA
{
}
