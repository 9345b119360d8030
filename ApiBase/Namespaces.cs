// Namespaces that the generated clients import but that hold nothing they use.
namespace ApiBase.Errors { }
namespace ApiBase.Localization { }
namespace ApiBase.Preferences { }
namespace ApiBase.Authentication { }
namespace ApiBase.Exceptions { }
namespace ApiBase.Messages.Requests { }
namespace ApiBase.Messages.Responses { }
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Services { }
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Interfaces { }
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Misc { }
namespace Cyrinor.FentaRen.FentaRen.LorvaLio.Helpers { }
