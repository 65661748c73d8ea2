namespace Lorvomex.Authorization.Application.DTOs;

/// <summary>
/// Represents the data of a cloud function.
/// </summary>
public class CloudFunctionDataDto
{
    /// <summary>
    /// Gets or sets the URL of the cloud function.
    /// </summary>
    public string Url { get; set; } = null!;
        
    /// <summary>
    /// Gets or sets the code of the cloud function.
    /// </summary>
    public string Code { get; set; } = null!;
}
