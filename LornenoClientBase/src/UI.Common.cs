using Lorneno.Common;

namespace Lorneno.Client.Base
{
}
