namespace Lorneno.Client.Base
{
}
