namespace GALRANIA.Common
{
}
