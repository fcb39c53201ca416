namespace Garnebex.Courier.Common.DomainsLayer.EventsDomain
{
	/// <summary>
	/// Информация о боевом.
	/// </summary>
	public class RawHumanDto : RawEntityDto
	{
		/// <summary>
		/// Возвращает идентификатор описания боевого.
		/// </summary>
		public long DescriptionId { get; set; }
	}
}
