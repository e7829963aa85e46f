// The archiving function: for one backup configuration (the event), stores every repository's zip
// from Azure DevOps in the bucket named by BUCKET_NAME.
const { GetSecretValueCommand, SecretsManagerClient } = require('@aws-sdk/client-secrets-manager');
const { PutObjectCommand, S3Client } = require('@aws-sdk/client-s3');

exports.handler = async (event) => {
  const { organizationName, projectName, repositoryNames, secretArn } = event;
  const secret = await new SecretsManagerClient({}).send(new GetSecretValueCommand({ SecretId: secretArn }));
  const authorization = 'Basic ' + Buffer.from(':' + secret.SecretString).toString('base64');
  const base = process.env.AZURE_DEVOPS_URL || 'https://dev.azure.com';
  const s3 = new S3Client({});
  for (const repositoryName of repositoryNames) {
    const url = `${base}/${organizationName}/${projectName}/_apis/git/repositories/${repositoryName}`
      + '/items?path=/&recursionLevel=full&$format=zip&download=true&api-version=7.1';
    const response = await fetch(url, { headers: { Authorization: authorization } });
    if (!response.ok) {
      throw new Error(`Downloading repository ${repositoryName} failed with status ${response.status}`);
    }
    await s3.send(new PutObjectCommand({
      Bucket: process.env.BUCKET_NAME,
      Key: `${organizationName}/${projectName}/${repositoryName}.zip`,
      Body: Buffer.from(await response.arrayBuffer()),
    }));
  }
};
