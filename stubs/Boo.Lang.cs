// Stand-in for the Boo runtime: the scripts import Boo.Lang and use none of its types.
namespace Boo.Lang
{
}
